// Stand-in for Mono.Android's Android.Content and Android.Content.PM: the context, intents and
// the activity settings enums.
//
// What a started activity shows is written to the phone's screen (Console.Out). A chooser for
// a send intent (the mail app) prints, one line each:
//   [mail] <chooser title>                 e.g. [mail] Send mail...
//   [mail] To: <recipients, comma-separated>
//   [mail] Subject: <subject>
//   [mail] Text: <text line>               once per line of the text
//   [mail] Attachment: <real file path>    the file behind the attached content Uri
using System;
using System.Collections.Generic;

namespace Android.Content
{
    public abstract class Context
    {
        // The package name of DordaVel.Droid/Properties/AndroidManifest.xml.
        public virtual string PackageName => "com.dordavel.drillingstudio";

        public virtual Context ApplicationContext => Android.App.Application.Context;

        public virtual void StartActivity(Intent intent)
        {
            // The app starts only a chooser around its send intent.
            Intent target = (Intent)intent.Extras[Intent.ExtraIntent];
            Console.WriteLine("[mail] " + intent.Extras[Intent.ExtraTitle]);
            Console.WriteLine("[mail] To: " + string.Join(", ", (string[])target.Extras[Intent.ExtraEmail]));
            Console.WriteLine("[mail] Subject: " + target.Extras[Intent.ExtraSubject]);
            foreach (var line in ((string)target.Extras[Intent.ExtraText]).Split('\n'))
                Console.WriteLine("[mail] Text: " + line);
            Console.WriteLine("[mail] Attachment: " + AndroidX.Core.Content.FileProvider.GetFileForUri((Android.Net.Uri)target.Extras[Intent.ExtraStream]).AbsolutePath);
        }
    }

    public class Intent
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        internal const string ActionChooser = "android.intent.action.CHOOSER";
        internal const string ExtraIntent = "android.intent.extra.INTENT";
        internal const string ExtraTitle = "android.intent.extra.TITLE";

        internal Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

        public Intent(string action)
        {
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.Extras[ExtraIntent] = target;
            chooser.Extras[ExtraTitle] = title;
            return chooser;
        }

        public Intent AddFlags(ActivityFlags flags) => this;

        public Intent PutExtra(string name, string value) => Put(name, value);

        public Intent PutExtra(string name, string[] value) => Put(name, value);

        public Intent PutExtra(string name, Android.Net.Uri value) => Put(name, value);

        public Intent SetType(string type) => this;

        Intent Put(string name, object value)
        {
            Extras[name] = value;
            return this;
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        MultipleTask = 0x08000000,
        NewTask = 0x10000000,
        ReorderToFront = 0x00020000,
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x0080,
        ScreenLayout = 0x0100,
        UiMode = 0x0200,
        ScreenSize = 0x0400,
        SmallestScreenSize = 0x0800,
    }

    public enum Permission
    {
    }
}
