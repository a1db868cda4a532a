// Stand-in for Mono.Android's Android.Widget: toasts and the linear layout parameters.
//
// A toast shown is written to the phone's screen (Console.Out) as one line:
//   [toast] <text>                         e.g. [toast] Generating Report
using System;
using Android.Content;

namespace Android.Widget
{
    public enum ToastLength
    {
        Long = 1,
    }

    public class Toast
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show()
        {
            Console.WriteLine("[toast] " + text);
        }
    }

    public class LinearLayout
    {
        public class LayoutParams : Android.Views.ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }
}
