namespace GUISDK.Images.PathIcons
{
    /// <summary>
    /// Логика взаимодействия для CrossCameraTrackingIconsView.xaml
    /// </summary>
    public partial class CrossCameraTrackingIconsViews
    {
        public CrossCameraTrackingIconsViews()
        {
            // Builds the vector icon content declared in the matching XAML file.
            InitializeComponent();
        }
    }
}
