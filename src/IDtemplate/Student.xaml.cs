/*
 * Drives the page's three picture inputs and its text boxes. The title tap picks a photo for the
 * content panel background. The image1 tap picks a photo for image1 through a second chooser task.
 * The image2 tap opens the camera for image2. Each task has its own Completed handler, wired in
 * the constructor, so each result reaches only its own target. Tapping a text box clears it.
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
    public partial class Student : PhoneApplicationPage
    {
        PhotoChooserTask photo = new PhotoChooserTask();
        /// <summary>
        /// A second chooser instance lets its Completed handler route results to image1, separately
        /// from the background chooser.
        /// </summary>
        PhotoChooserTask image = new PhotoChooserTask();
        CameraCaptureTask cct = new CameraCaptureTask();
        BitmapImage bmp = new BitmapImage();
        ImageBrush imgBrush = new ImageBrush();
        /// <summary>
        /// Each result path decodes into its own bitmap: bmp for the background, bmp1 for image1
        /// and bimg for image2. A new pick for one target therefore leaves the other two pictures
        /// unchanged.
        /// </summary>
        BitmapImage bmp1 = new BitmapImage();
        ImageBrush imgBrush1 = new ImageBrush();
        BitmapImage bimg = new BitmapImage();
        public Student()
        {
            InitializeComponent();
            photo.Completed += new EventHandler<PhotoResult>(photoChooserTask_Completed);
            image.Completed += new EventHandler<PhotoResult>(imageChooserTask_Completed);
            cct.Completed += new EventHandler<PhotoResult>(cct_Completed);
        }

        private void textBox5_Tap(object sender, GestureEventArgs e)
        {
            textBox5.Text = "";
        }

        private void textBox1_Tap(object sender, GestureEventArgs e)
        {
            textBox1.Text = "";
        }

        private void textBox2_Tap(object sender, GestureEventArgs e)
        {
            textBox2.Text = "";
        }

        private void textBox3_Tap(object sender, GestureEventArgs e)
        {
            textBox3.Text = "";
        }

        private void image2_Tap(object sender, GestureEventArgs e)
        {
            // Removing then adding the handler keeps it subscribed once, since delegates for the
            // same method and instance compare equal.
            cct.Completed -= new EventHandler<PhotoResult>(cct_Completed);
            cct.Completed += new EventHandler<PhotoResult>(cct_Completed);
            try
            {
                cct.Show();
            }
            catch (System.InvalidOperationException)
            {
                MessageBox.Show("An error occurred.");
            }
        }

        private void photoChooserTask_Completed(object sender, PhotoResult e)
        {
            if (e.TaskResult == TaskResult.OK)
            {
                // Shows the stream's byte count first, then decodes the same stream into bmp.
                MessageBox.Show(e.ChosenPhoto.Length.ToString());
                bmp.SetSource(e.ChosenPhoto);
                imgBrush.ImageSource = bmp;
                ContentPanel.Background = imgBrush;
            }
        }

        private void imageChooserTask_Completed(object sender, PhotoResult e)
        {
            if (e.TaskResult == TaskResult.OK)
            {
                // The picked photo is shown in image1 by setting bmp1 as its Source directly.
                MessageBox.Show(e.ChosenPhoto.Length.ToString());
                bmp1.SetSource(e.ChosenPhoto);
                imgBrush1.ImageSource = bmp1;
                image1.Source = bmp1;
            }
        }

        private void cct_Completed(object sender, PhotoResult e)
        {
            if (e.TaskResult == TaskResult.OK)
            {
                bimg.SetSource(e.ChosenPhoto);
                // Each new capture is decoded into the same bimg, so image2 shows only the latest
                // shot.
                image2.Source = bimg;
            }
        }

        private void PageTitle_Tap_1(object sender, GestureEventArgs e)
        {
            try
            {
                // Show is called first, then the handler is removed and re-added; the net result
                // is still one subscription.
                photo.Show();
                photo.Completed -= new EventHandler<PhotoResult>(photoChooserTask_Completed);
                photo.Completed += new EventHandler<PhotoResult>(photoChooserTask_Completed);
            }
            catch (System.InvalidOperationException)
            {
                MessageBox.Show("An error occurred.");
            }
        }

        private void image1_Tap(object sender, GestureEventArgs e)
        {
            try
            {
                // Any InvalidOperationException from Show skips the re-subscription below and goes
                // to the message box, but the constructor's subscription stays in place.
                image.Show();
                image.Completed -= new EventHandler<PhotoResult>(imageChooserTask_Completed);
                image.Completed += new EventHandler<PhotoResult>(imageChooserTask_Completed);
            }
            catch (System.InvalidOperationException)
            {
                MessageBox.Show("An error occurred.");
            }
        }
    }
}
