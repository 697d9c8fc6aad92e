// Stand-in for the Windows Phone 8 SDK's Microsoft.Phone: only the members that IDTemplate and the Emulator call.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Tasks;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : UIElement
    {
        public UIElement Content { get; set; }

        public NavigationService NavigationService { get; internal set; }
    }

    public class PhoneApplicationFrame : UIElement
    {
        public UIElement Content { get; private set; }

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // The page is the class named like the .xaml file, in the app's assembly.
        public void Navigate(Uri source)
        {
            string name = Path.GetFileNameWithoutExtension(source.OriginalString.Split('?')[0]);
            Type type = Application.Current.GetType().Assembly.GetTypes()
                .FirstOrDefault(t => t.Name == name && t.IsSubclassOf(typeof(PhoneApplicationPage)));
            if (type == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return;
            }
            // The page is built and shown before Navigate returns; on the phone, navigation
            // completes later, after Navigate has returned.
            PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(type);
            Content = page;
            page.NavigationService = new NavigationService(this);
            Navigated?.Invoke(this, new NavigationEventArgs());
        }

        // The app is unloaded while a chooser is open and comes back: the new page's chooser gets the answer.
        public void Unload()
        {
            FieldInfo field = Content.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(f => f.GetValue(Content) == ChooserBase.Open);
            Navigate(new Uri(Content.GetType().Name + ".xaml", UriKind.Relative));
            ChooserBase.Open = (ChooserBase)field?.GetValue(Content);
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public static PhoneApplicationService Current { get; } = new PhoneApplicationService();

        public IdleDetectionMode UserIdleDetectionMode { get; set; }
    }

    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }
}

namespace Microsoft.Phone.Tasks
{
    public enum TaskResult
    {
        OK,
        Cancel
    }

    public class PhotoResult : EventArgs
    {
        public TaskResult TaskResult { get; set; }

        public Stream ChosenPhoto { get; set; }
    }

    // One chooser is open at a time, as on the phone: Show() opens it and returns at once, and the user
    // answers it later.
    public class ChooserBase
    {
        public static ChooserBase Open { get; internal set; }

        public event EventHandler<PhotoResult> Completed;

        public void Show()
        {
            if (Open != null)
                throw new InvalidOperationException("A chooser is already open.");
            Open = this;
        }

        // The phone's user answers the open chooser with a photo, or cancels it with null.
        public static void Answer(Stream photo)
        {
            ChooserBase chooser = Open;
            Open = null;
            chooser?.Completed?.Invoke(chooser, new PhotoResult { TaskResult = photo == null ? TaskResult.Cancel : TaskResult.OK, ChosenPhoto = photo });
        }
    }

    public class PhotoChooserTask : ChooserBase
    {
    }

    public class CameraCaptureTask : ChooserBase
    {
    }
}
