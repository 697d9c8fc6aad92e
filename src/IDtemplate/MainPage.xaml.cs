/*
 * Start page that routes to one of four template pages. Each tap handler navigates to a relative
 * page URI whose query string carries that page's name as the language value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace IDTemplate
{
    public partial class MainPage : PhoneApplicationPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
        
        private void onBusinessTapped(object sender, GestureEventArgs e)
        {
            // Relative URIs resolve against the app package root, so the path has to match the
            // target page's XAML file name.
            NavigationService.Navigate(new Uri("/Business.xaml?language=Business", UriKind.Relative));
        }

        private void onStudentTapped(object sender, GestureEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Student.xaml?language=Student", UriKind.Relative));
        }

        private void onEmployeeTapped(object sender, GestureEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Employee.xaml?language=Employee", UriKind.Relative));
        }

        private void onVisitingTapped(object sender, GestureEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Visiting.xaml?language=Visiting", UriKind.Relative));
        }
    }
}
