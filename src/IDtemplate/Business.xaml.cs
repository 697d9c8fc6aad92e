/*
 * Lets the user fill in the page. Tapping the title opens the photo picker, and the chosen picture
 * becomes the content panel's background. Tapping image1 opens the camera, and the captured shot
 * fills image1. Tapping a text box empties it. Each task is created once per page and wired to its
 * Completed handler in the constructor; results arrive later through those handlers, which decode
 * into bitmaps kept as fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
namespace IDTemplate
{
    public partial class Business : PhoneApplicationPage
    {
        PhotoChooserTask photo = new PhotoChooserTask();
        CameraCaptureTask cct = new CameraCaptureTask();
        /// <summary>
        /// The brush and both bitmaps are reused, so each new result decodes into the same object
        /// and replaces the previous picture.
        /// </summary>
        ImageBrush imgBrush = new ImageBrush();
        BitmapImage bmp = new BitmapImage();
        BitmapImage bimg = new BitmapImage();
        public Business()
        {
            InitializeComponent();
            photo.Completed += new EventHandler<PhotoResult>(photoChooserTask_Completed);
            cct.Completed += new EventHandler<PhotoResult>(cct_Completed);
        }

        private void image1_Tap(object sender, GestureEventArgs e)
        {
            
                // Removing then adding keeps exactly one subscription: delegates for the same
                // method and instance compare equal, so the removal drops the constructor's
                // subscription before it is added back.
                cct.Completed -= new EventHandler<PhotoResult>(cct_Completed);
                cct.Completed += new EventHandler<PhotoResult>(cct_Completed);
            try
            {
                cct.Show();
            }
            catch (System.InvalidOperationException)
            {
                // An InvalidOperationException from Show is reported with a message box instead of
                // propagating out of the tap handler.
                MessageBox.Show("An error occurred.");
            }
            
        }
        private void photoChooserTask_Completed(object sender, PhotoResult e)
        {
            // A cancelled or failed pick leaves the current background as it was.
            if (e.TaskResult == TaskResult.OK)
            {
                // Shows the byte length of the chosen stream before decoding it into bmp.
                MessageBox.Show(e.ChosenPhoto.Length.ToString());
                bmp.SetSource(e.ChosenPhoto);
                imgBrush.ImageSource = bmp;
                ContentPanel.Background = imgBrush;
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

        private void textBox1_Tap(object sender, GestureEventArgs e)
        {
            // Each text box handler clears its box on tap, so earlier text is lost as soon as the
            // box is touched.
            textBox1.Text = "";
        }

        private void PageTitle_Tap(object sender, GestureEventArgs e)
        {
            try
            {
                photo.Show();
                // Here Show is called before the handler is re-subscribed, with the same
                // remove-then-add step that keeps one subscription.
                photo.Completed -= new EventHandler<PhotoResult>(photoChooserTask_Completed);
                photo.Completed += new EventHandler<PhotoResult>(photoChooserTask_Completed);
            }
            catch (System.InvalidOperationException)
            {
                MessageBox.Show("An error occurred.");
            }
        }

        private void textBox2_Tap(object sender, GestureEventArgs e)
        {
            textBox2.Text = "";
        }

        private void textBox3_Tap(object sender, GestureEventArgs e)
        {
            textBox3.Text = "";
        }

        private void textBox4_Tap(object sender, GestureEventArgs e)
        {
            textBox4.Text = "";
        }
    }
}
