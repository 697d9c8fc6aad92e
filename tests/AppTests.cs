/*
 * Drives the app's pages through taps and chooser answers, and checks the resulting photos,
 * backgrounds, hint text and console lines. The constructor gives each test a fresh App and
 * console writer, closes any chooser an earlier test left open, and starts on MainPage. Unloaded
 * taps an element, unloads the app while that chooser is open, and answers with a photo of a
 * chosen size, so the answer reaches the recreated page. Size and Background read that byte count
 * back.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Tasks;
using Xunit;

namespace IDTemplate.Tests
{
    // The stand-in holds static state (the current Application, the open chooser): one class.
    public class AppTests
    {
        /// <summary>
        /// A NewLine of "\n" keeps the expected console strings the same on every platform.
        /// </summary>
        private readonly StringWriter messages = new StringWriter { NewLine = "\n" };
        private readonly App app = new App();

        public AppTests()
        {
            // Answer(null) closes a chooser left open by an earlier test, so the static Open
            // cannot make this test's first Show throw.
            ChooserBase.Answer(null);
            Console.SetOut(messages);
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }

        [Fact]
        public void StartShowsMainPageAsTheRootVisual()
        {
            Assert.IsType<MainPage>(app.RootFrame.Content);
            Assert.Same(app.RootFrame, app.RootVisual);
        }

        [Fact]
        public void BusinessTakesAPhotoSetsTheBackgroundAndClearsAHint()
        {
            ((MainPage)app.RootFrame.Content).business.RaiseTap();
            // The sizes differ per step (3 for image1, 5 for the title), so each assertion shows
            // which chooser's photo landed where.
            Business page = Unloaded<Business>(((Business)app.RootFrame.Content).image1, 3);
            Assert.Equal(3, Size(page.image1.Source));
            page = Unloaded<Business>(page.PageTitle, 5);
            page.textBox4.RaiseTap();
            Assert.Equal(5, Background(page.ContentPanel));
            // Exactly one console line, 5, was written during the steps above.
            Assert.Equal("5\n", messages.ToString());
            Assert.Equal("", page.textBox4.Text);
        }

        [Fact]
        public void StudentPicksAPictureTakesAPhotoSetsTheBackgroundAndClearsAHint()
        {
            ((MainPage)app.RootFrame.Content).student.RaiseTap();
            Student page = Unloaded<Student>(((Student)app.RootFrame.Content).image1, 3);
            Assert.Equal(3, Size(page.image1.Source));
            page = Unloaded<Student>(page.image2, 4);
            Assert.Equal(4, Size(page.image2.Source));
            page = Unloaded<Student>(page.PageTitle, 5);
            page.textBox5.RaiseTap();
            Assert.Equal(5, Background(page.ContentPanel));
            // Two lines, 3 then 5, reached the console here.
            Assert.Equal("3\n5\n", messages.ToString());
            Assert.Equal("", page.textBox5.Text);
        }

        [Fact]
        public void EmployeeTakesAPhotoSetsTheBackgroundAndClearsAHint()
        {
            ((MainPage)app.RootFrame.Content).employee.RaiseTap();
            Employee page = Unloaded<Employee>(((Employee)app.RootFrame.Content).image1, 3);
            Assert.Equal(3, Size(page.image1.Source));
            page = Unloaded<Employee>(page.PageTitle, 5);
            page.textBox5.RaiseTap();
            Assert.Equal(5, Background(page.ContentPanel));
            Assert.Equal("", page.textBox5.Text);
        }

        [Fact]
        public void VisitingOpensTheCameraViewWhichTakesAPhoto()
        {
            ((MainPage)app.RootFrame.Content).visiting.RaiseTap();
            ((Visiting)app.RootFrame.Content).image1.RaiseTap();
            Camview page = (Camview)app.RootFrame.Content;
            page.image1.RaiseTap();
            // Answered once in place with 3 bytes, before the unload case with 4 bytes.
            ChooserBase.Answer(new MemoryStream(new byte[3]));
            Assert.Equal(3, Size(page.image1.Source));
            Assert.Equal(4, Size(Unloaded<Camview>(page.image1, 4).image1.Source));
        }

        [Fact]
        public void CancelChangesNothingAndATapWhileAChooserIsOpenShowsAnError()
        {
            ((MainPage)app.RootFrame.Content).business.RaiseTap();
            Business page = (Business)app.RootFrame.Content;
            // The title's chooser is left open, so the image1 tap's Show fails and the error is
            // printed. Cancelling then sets neither the background nor image1.
            page.PageTitle.RaiseTap();
            page.image1.RaiseTap();
            ChooserBase.Answer(null);
            Assert.Equal("An error occurred.\n", messages.ToString());
            Assert.Null(page.ContentPanel.Background);
            Assert.Null(page.image1.Source);
        }

        // The app is unloaded while the tapped element's chooser is open, then the user answers it.
        private T Unloaded<T>(UIElement element, int size) where T : UIElement
        {
            element.RaiseTap();
            app.RootFrame.Unload();
            ChooserBase.Answer(new MemoryStream(new byte[size]));
            // Unload has replaced the page, so the new page is returned, not the one whose element
            // was tapped.
            return (T)app.RootFrame.Content;
        }

        private static int Size(ImageSource source)
        {
            // The casts throw if no photo was set, which fails the test.
            return ((BitmapImage)source).Bytes.Length;
        }

        private static int Background(Grid grid)
        {
            return Size(((ImageBrush)grid.Background).ImageSource);
        }
    }
}
