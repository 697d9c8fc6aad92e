using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Tasks;
using Xunit;

namespace IDTemplate.Tests
{
    // The platform's stand-in holds static state (the current Application, the open chooser): one class.
    public class AppTests
    {
        private readonly StringWriter messages = new StringWriter { NewLine = "\n" };
        private readonly App app = new App();

        public AppTests()
        {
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
        public void EachTemplateOpensItsPage()
        {
            MainPage main = (MainPage)app.RootFrame.Content;
            main.business.RaiseTap();
            Assert.IsType<Business>(app.RootFrame.Content);
            main.student.RaiseTap();
            Assert.IsType<Student>(app.RootFrame.Content);
            main.employee.RaiseTap();
            Assert.IsType<Employee>(app.RootFrame.Content);
            main.visiting.RaiseTap();
            Assert.IsType<Visiting>(app.RootFrame.Content);
        }

        [Fact]
        public void BusinessTakesAPhotoSetsTheBackgroundAndClearsAHint()
        {
            ((MainPage)app.RootFrame.Content).business.RaiseTap();
            Business page = (Business)app.RootFrame.Content;
            page.image1.RaiseTap();
            Answer<CameraCaptureTask>(3);
            page.PageTitle.RaiseTap();
            Answer<PhotoChooserTask>(5);
            page.textBox4.RaiseTap();
            Assert.Equal(3, Size(page.image1.Source));
            Assert.Equal(5, Background(page.ContentPanel));
            Assert.Equal("5\n", messages.ToString());
            Assert.Equal("", page.textBox4.Text);
        }

        [Fact]
        public void StudentPicksAPictureTakesAPhotoSetsTheBackgroundAndClearsAHint()
        {
            ((MainPage)app.RootFrame.Content).student.RaiseTap();
            Student page = (Student)app.RootFrame.Content;
            page.image1.RaiseTap();
            Answer<PhotoChooserTask>(3);
            page.image2.RaiseTap();
            Answer<CameraCaptureTask>(4);
            page.PageTitle.RaiseTap();
            Answer<PhotoChooserTask>(5);
            page.textBox5.RaiseTap();
            Assert.Equal(3, Size(page.image1.Source));
            Assert.Equal(4, Size(page.image2.Source));
            Assert.Equal(5, Background(page.ContentPanel));
            Assert.Equal("3\n5\n", messages.ToString());
            Assert.Equal("", page.textBox5.Text);
        }

        [Fact]
        public void EmployeeTakesAPhotoSetsTheBackgroundAndClearsAHint()
        {
            ((MainPage)app.RootFrame.Content).employee.RaiseTap();
            Employee page = (Employee)app.RootFrame.Content;
            page.image1.RaiseTap();
            Answer<CameraCaptureTask>(3);
            page.PageTitle.RaiseTap();
            Answer<PhotoChooserTask>(5);
            page.textBox5.RaiseTap();
            Assert.Equal(3, Size(page.image1.Source));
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
            Answer<CameraCaptureTask>(3);
            Assert.Equal(3, Size(page.image1.Source));
        }

        [Fact]
        public void CancelChangesNothingAndATapWhileAChooserIsOpenShowsAnError()
        {
            ((MainPage)app.RootFrame.Content).business.RaiseTap();
            Business page = (Business)app.RootFrame.Content;
            page.PageTitle.RaiseTap();
            page.image1.RaiseTap();
            ChooserBase.Answer(null);
            Assert.Equal("An error occurred.\n", messages.ToString());
            Assert.Null(page.ContentPanel.Background);
            Assert.Null(page.image1.Source);
        }

        private static void Answer<T>(int size) where T : ChooserBase
        {
            Assert.IsType<T>(ChooserBase.Open);
            ChooserBase.Answer(new MemoryStream(new byte[size]));
        }

        private static int Size(ImageSource source)
        {
            return ((BitmapImage)source).Bytes.Length;
        }

        private static int Background(Grid grid)
        {
            return Size(((ImageBrush)grid.Background).ImageSource);
        }
    }
}
