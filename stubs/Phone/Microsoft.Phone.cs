// Stand-in for the Windows Phone 8 SDK's Microsoft.Phone: pages and their frame, the app's service and the
// photo choosers, with only the members that IDTemplate and examples/Emulator call.
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Navigation;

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
            PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(type);
            Content = page;
            page.NavigationService = new NavigationService(this);
            Navigated?.Invoke(this, new NavigationEventArgs());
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
        public static ChooserBase Open { get; private set; }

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
