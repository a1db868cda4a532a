// Stand-in for Mono.Android's Android.App: the activity the phone's launcher starts, the
// attribute that marks it, and the application context.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    /// <summary>
    /// A screen of the app. The phone creates the MainLauncher activity, calls OnCreate and
    /// sends the back button to OnBackPressed, which finishes it (IsFinishing).
    /// </summary>
    public class Activity : Context
    {
        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        // There is no window here to draw a theme on.
        public virtual void SetTheme(int resid)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults)
        {
        }

        public virtual void OnBackPressed()
        {
            IsFinishing = true;
        }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }
}
