/*
 * Pairs a background frame with a flag array. The copy constructor copies the image through
 * ImageData.GetDeepCopy and clones the flags into a new array, and it throws if the source or its
 * flag array is null.
 */
namespace Gardalor.Analysis
{
    public class BackgroundImage
    {
        public ImageData Background;

        public bool[] IsBackground;

        public BackgroundImage()
        {
        }

        public BackgroundImage(BackgroundImage bg)
        {
            Background = ImageData.GetDeepCopy(bg.Background);
            IsBackground = new bool[bg.IsBackground.Length];
            System.Array.Copy(bg.IsBackground, IsBackground, bg.IsBackground.Length);
        }
    }
}
