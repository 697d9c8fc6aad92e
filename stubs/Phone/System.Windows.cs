// Stand-in for Silverlight's System.Windows on Windows Phone 8: only the members that IDTemplate, the
// markup compiler's stand-in and examples/Emulator call.
using System.Collections.Generic;
using System.IO;
using Microsoft.Phone.Controls;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public UIElement RootVisual { get; set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public static class MessageBox
    {
        public static void Show(string messageBoxText)
        {
            // In this stub the text is only written to the console and the call returns at once,
            // unlike Silverlight, where MessageBox.Show shows a modal dialog and blocks until it
            // is closed.
            Console.WriteLine(messageBoxText);
        }
    }

    public class UIElement
    {
        public string Name { get; set; }

        public event EventHandler<Input.GestureEventArgs> Tap;

        // The phone calls this when the user taps the element.
        public void RaiseTap()
        {
            Tap?.Invoke(this, new Input.GestureEventArgs());
        }
    }
}

namespace System.Windows.Controls
{
    public class TextBlock : UIElement
    {
        public string Text { get; set; }
    }

    public class TextBox : UIElement
    {
        public string Text { get; set; }
    }

    public class Image : UIElement
    {
        public Media.ImageSource Source { get; set; }
    }

    public class Grid : UIElement
    {
        public Media.Brush Background { get; set; }

        public List<UIElement> Children { get; } = new List<UIElement>();
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : EventArgs
    {
    }
}

namespace System.Windows.Media
{
    public class Brush
    {
    }

    public class ImageSource
    {
    }

    public class ImageBrush : Brush
    {
        public ImageSource ImageSource { get; set; }
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public byte[] Bytes { get; private set; }

        public void SetSource(Stream streamSource)
        {
            MemoryStream copy = new MemoryStream();
            // This stub only copies the stream's bytes into Bytes and decodes nothing, unlike
            // Silverlight, which decodes the image.
            streamSource.CopyTo(copy);
            Bytes = copy.ToArray();
        }
    }
}

namespace System.Windows.Media.Animation
{
    // Empty: only so that the pages' using compiles.
    public class Storyboard
    {
    }
}

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        private readonly PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public void Navigate(Uri source)
        {
            frame.Navigate(source);
        }
    }

    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}
