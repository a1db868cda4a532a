/*
 * Writes a report held in a memory stream to the public Documents folder, replacing any file of
 * the same name. It then opens a share chooser with an email-style intent that carries the file
 * through a FileProvider URI. The report type picks the subject suffix and body text. Failures to
 * create the folder or write the file are shown as toasts. The share step runs only if the file
 * exists afterwards.
 */
using Xamarin.Forms;
using System.IO;
using Android.OS;
using Android.Content;
using Android.App;
using System.Threading.Tasks;
using System;
using Android.Widget;
using Android.Net;
using AndroidX.Core.Content;
using Java.IO;

[assembly: Dependency(typeof(SaveAndroid))]
[Activity(Label = "RecordActivity")]
class SaveAndroid : ISave
{
    /// <summary>
    /// reportType is compared with three exact values; any other value leaves subject and message
    /// empty.
    /// </summary>
    public async Task SaveAndView(string reportType, string fileName, String contentType, MemoryStream stream)
    {
        string root;
        if (Android.OS.Environment.IsExternalStorageEmulated)
        {
            root = Android.OS.Environment.ExternalStorageDirectory.ToString();
        }
        else
            root = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        string filePath = null;
        string directoryPath = null;
        // From Kitkat on, the platform supplies the public Documents directory; older versions
        // build a folder of the same name under the external storage root.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
        {
            filePath = System.IO.Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments).AbsolutePath, fileName);
            directoryPath = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments).AbsolutePath;
        }
        else
        {
            filePath = System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/Documents", fileName);
            directoryPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/Documents";
        }
        if (!System.IO.Directory.Exists(directoryPath))
        {
            try
            {
                System.IO.Directory.CreateDirectory(directoryPath);
            }
            catch (System.Exception)
            {
                // The method does not return here, so the write below still runs.
                Android.Widget.Toast.MakeText(Android.App.Application.Context, "Unable To Create Local Directory", ToastLength.Long).Show();
            }
        }
        Java.IO.File file = new Java.IO.File(filePath);
        // An existing file with the same name is removed so the new report replaces it.
        if (file.Exists()) file.Delete();

        FileOutputStream outs = null;
        try
        {
            outs = new FileOutputStream(file);
            outs.Write(stream.ToArray());

            outs.Flush();
        }
        catch (Exception ex)
        {
            Android.Widget.Toast.MakeText(Android.App.Application.Context, "Error: " + ex.Message, ToastLength.Long).Show();
        }
        finally
        {
            // The stream is closed whether the write succeeded or failed.
            outs?.Close();
        }
        // Sharing depends only on the file existing, so if it could not be created no intent is
        // sent.
        if (file.Exists())
        {
            Android.Widget.Toast.MakeText(Android.App.Application.Context, "Generating Report", ToastLength.Long).Show();
            Android.Content.Context context = Android.App.Application.Context;
            Intent i = new Intent(Intent.ActionSend);
            i.AddFlags(ActivityFlags.ReorderToFront);

            // The authority is the package name plus ".provider" and must match a FileProvider
            // authority declared for the app, or GetUriForFile throws.
            Android.Net.Uri uri = FileProvider.GetUriForFile(context, context.PackageName + ".provider", file);
            string subject = "";
            string message = "";
            if (reportType == "StuckPipe")
            {
                subject= " Stuck Pipe Report";
              message  = "Please find attached Stuck Pipe Report for subject well.\n\n Regards,\n Drilling Studio App";
            }

            else if (reportType == "FixedBitGrading")
            {
                subject = " Fixed Bit Grading Report";
                message = "Please find attached Fixed Bit Grading Report for subject well.\n\n Regards,\n Drilling Studio App";
            }

            else if (reportType == "RollerBitGrading")
            {
                subject = " Roller Cone Bit Grading Report";
                message = "Please find attached Roller Cone Bit Grading Report for subject well.\n\n Regards,\n Drilling Studio App";
            }
            string[] emailIds = new string[] {""};
            i.PutExtra(Intent.ExtraEmail, emailIds);
            // The last five characters of the file name are dropped before the suffix is added.
            // For example, "Well12.xlsx" with StuckPipe gives "Well12 Stuck Pipe Report". The name
            // needs at least five characters.
            i.PutExtra(Intent.ExtraSubject, fileName.Substring(0, fileName.Length - 5) + subject);
            i.PutExtra(Intent.ExtraText, message);
            file.SetReadable(true, false);
            i.PutExtra(Intent.ExtraStream, uri);
            // The message/rfc822 type steers the chooser toward email apps.
            i.SetType("message/rfc822");
            Android.Content.Intent chooser = Intent.CreateChooser(i, "Send mail...");
            // NewTask is required because the chooser is started from the application context, not
            // from an activity.
            chooser.AddFlags(ActivityFlags.NewTask);
            chooser.AddFlags(ActivityFlags.MultipleTask);
            Android.App.Application.Context.StartActivity(chooser);
        }

    }



}
