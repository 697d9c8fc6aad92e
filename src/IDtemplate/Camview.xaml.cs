/*
 * Tapping image1 opens the camera capture task. Its Completed handler, attached in the
 * constructor, shows an OK photo in image1 and ignores a cancel. If Show throws
 * InvalidOperationException, an error message box appears instead.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace IDTemplate
{
    public partial class Camview : PhoneApplicationPage
    {
        CameraCaptureTask cct = new CameraCaptureTask();
        /// <summary>
        /// This one bitmap is reused for every photo: SetSource refills it, and image1 keeps the
        /// same object.
        /// </summary>
        BitmapImage bimg = new BitmapImage();

        public Camview()
        {
            InitializeComponent();
            cct.Completed += new EventHandler<PhotoResult>(cct_Completed);
        }

        private void image1_Tap(object sender, GestureEventArgs e)
        {
            try
            {
                cct.Show();
            }
            catch (System.InvalidOperationException)
            {
                MessageBox.Show("An error occurred.");
            }
        }

        private void cct_Completed(object sender, PhotoResult e)
        {
            if (e.TaskResult == TaskResult.OK)
            {
                bimg.SetSource(e.ChosenPhoto);
                image1.Source = bimg;
            }
        }
    }
}
