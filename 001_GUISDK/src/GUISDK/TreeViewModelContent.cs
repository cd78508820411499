/*
 * An empty class that holds no data and has only a public parameterless constructor.
 */
namespace GUISDK
{
    public class TreeViewModelContent
    {
        public TreeViewModelContent() { }
    }
}
