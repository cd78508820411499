namespace GUISDK.Controls
{
    /// <summary>
    /// A ring that turns while something is loading.
    /// </summary>
    public partial class LoadingSpinner
    {
        public LoadingSpinner()
        {
            InitializeComponent();
        }
    }
}
