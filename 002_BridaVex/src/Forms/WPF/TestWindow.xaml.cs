/*
 * After InitializeComponent builds the window, the constructor assigns three packed images, in
 * left, mid and right order, to the Images list of the switch3 element.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BridaVex.Forms.WPF
{
    /// <summary>
    /// Interaction logic for TestWindow.xaml
    /// </summary>
    public partial class TestWindow : Window
    {
        public TestWindow()
        {
            InitializeComponent();

            const string BASEPATH = "pack://application:,,,/BridaVex;component/Forms/WPF/Images/";

            switch3.Images = new List<ImageSource>
            {
                new BitmapImage(new Uri($"{BASEPATH}PTT_HOT_Left.png")),
                new BitmapImage(new Uri($"{BASEPATH}PTT_HOT_Mid.png")),
                new BitmapImage(new Uri($"{BASEPATH}PTT_HOT_Right.png"))
            };
        }   
    }
}
