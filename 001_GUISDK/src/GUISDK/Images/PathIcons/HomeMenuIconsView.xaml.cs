namespace GUISDK.Images.PathIcons
{
    /// <summary>
    /// Логика взаимодействия для HomeMenuIconsView.xaml
    /// </summary>
    public partial class HomeMenuIconView
    {
        public HomeMenuIconView()
        {
            // Builds the vector icon content declared in the matching XAML file.
            InitializeComponent();
        }
    }
}
