namespace GUISDK.Images.PathIcons
{
    /// <summary>
    /// Логика взаимодействия для FilterIconsView.xaml
    /// </summary>
    public partial class FilterIconView
    {
        public FilterIconView()
        {
            // Builds the vector icon content declared in the matching XAML file.
            InitializeComponent();
        }
    }
}
