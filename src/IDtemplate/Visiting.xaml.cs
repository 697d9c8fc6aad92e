/*
 * Shows a page whose only action is the image1 tap, which navigates to the Camview page with
 * Visiting as the language query value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace IDTemplate
{
    public partial class Visiting : PhoneApplicationPage
    {
        public Visiting()
        {
            InitializeComponent();
        }

        private void image1_Tap(object sender, GestureEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Camview.xaml?language=Visiting", UriKind.Relative));
        }
    }
}
