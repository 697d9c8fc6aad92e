using System;
using System.IO;
using Xunit;

namespace IDTemplate.Tests
{
    // The platform's stand-in holds static state (the current Application, the open chooser): one class.
    public class AppTests
    {
        private readonly StringWriter messages = new StringWriter();
        private readonly App app = new App();

        public AppTests()
        {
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
    }
}
