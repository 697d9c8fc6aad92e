// Does the phone's part for IDTemplate: passes on the user's taps, typing and photos, and prints each page.
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
using IDTemplate;

namespace Emulator
{
    public static class Program
    {
        public static void Main()
        {
            App app = new App();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            Print(app);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // The split gives at most three parts, so the TEXT of "type NAME TEXT" keeps its
                // spaces. For example, "type textBox1 Ann Lee" gives type, textBox1 and "Ann Lee",
                // while "tap a b" gives three words and falls through to the help.
                string[] words = line.Split(' ', 3);
                // This is everything after the first space, so a path may hold spaces. With no
                // space, IndexOf gives -1 and file is the whole line.
                string file = line.Substring(line.IndexOf(' ') + 1);
                // A tap on a name that is not on the page finds null and does nothing, but the
                // page is still printed.
                if (words[0] == "tap" && words.Length == 2)
                    Find(app, words[1])?.RaiseTap();
                else if (words[0] == "type" && words.Length == 3 && Find(app, words[1]) is TextBox box)
                    box.Text = words[2];
                else if (words[0] == "pick" && File.Exists(file))
                    ChooserBase.Answer(new MemoryStream(File.ReadAllBytes(file)));
                else if (line == "cancel")
                    ChooserBase.Answer(null);
                else if (line == "unload")
                    app.RootFrame.Unload();
                else
                {
                    Console.WriteLine("commands: tap NAME, type NAME TEXT, pick FILE, cancel, unload");
                    // Skips the print, so a bad command shows only the help.
                    continue;
                }
                Print(app);
            }
        }

        private static UIElement[] Elements(App app)
        {
            Grid grid = (Grid)((PhoneApplicationPage)app.RootFrame.Content).Content;
            // The page's root grid comes first, then only its direct children. Elements without a
            // Name are left out, so they can be neither printed nor found.
            return grid.Children.Prepend(grid).Where(element => element.Name != null).ToArray();
        }

        private static UIElement Find(App app, string name)
        {
            return Elements(app).FirstOrDefault(element => element.Name == name);
        }

        private static void Print(App app)
        {
            Console.WriteLine(app.RootFrame.Content.GetType().Name);
            foreach (UIElement element in Elements(app))
            {
                if (element is TextBlock block)
                    Console.WriteLine($"  {element.Name}: \"{block.Text}\"");
                else if (element is TextBox box)
                    Console.WriteLine($"  {element.Name}: \"{box.Text}\"");
                else if (element is Image image)
                    Console.WriteLine($"  {element.Name}: {Photo(image.Source)}");
                else if (element is Grid grid)
                    Console.WriteLine($"  {element.Name}: background {Photo((grid.Background as ImageBrush)?.ImageSource)}");
            }
            // Tells the user an answer is awaited, since Show has already returned while the
            // chooser stays open.
            if (ChooserBase.Open != null)
                Console.WriteLine($"  ({ChooserBase.Open.GetType().Name} open: pick FILE or cancel)");
        }

        private static string Photo(ImageSource source)
        {
            // Anything else, null included, prints "no photo".
            return source is BitmapImage bitmap ? $"photo of {bitmap.Bytes.Length} bytes" : "no photo";
        }
    }
}
