using System;
using System.Linq.Expressions;
using System.Windows;
using GUISDK.Helpers;

namespace GUISDK.Plugins.InteractiveSizeSetter
{
    /// <summary>
    /// Screen logic of the InteractiveSizeSetter control: the object size, kept within the minimum
    /// and maximum that the control sets. Sizes are relative to the frame, 0..1 until the control
    /// sets other limits.
    /// </summary>
    public class InteractiveSizeSetterViewModel : BaseViewModel
    {
        /// <param name="owner">The control this view model serves.</param>
        /// <param name="objSize">The initial object size.</param>
        public InteractiveSizeSetterViewModel(DependencyObject owner, Size objSize)
        {
            MaxObjWidth = 1;
            MaxObjHeight = 1;
            ObjWidth = objSize.Width;
            ObjHeight = objSize.Height;
        }

        /// <summary>
        /// Raised with the object size each time it changes, whether it was chosen or clamped into
        /// new limits.
        /// </summary>
        public event Action<Size> SetSizeInteractiveAction;

        public string GroupBoxHeader
        {
            get { return NotifyPropertyGet(() => GroupBoxHeader); }
            set { NotifyPropertySet(() => GroupBoxHeader, value); }
        }

        public Guid ChannelId
        {
            get { return NotifyPropertyGet(() => ChannelId); }
            set { NotifyPropertySet(() => ChannelId, value); }
        }

        public double MinObjWidth
        {
            get { return NotifyPropertyGet(() => MinObjWidth); }
            set { NotifyPropertySet(() => MinObjWidth, value); ObjWidth = ObjWidth; }
        }

        public double MaxObjWidth
        {
            get { return NotifyPropertyGet(() => MaxObjWidth); }
            set { NotifyPropertySet(() => MaxObjWidth, value); ObjWidth = ObjWidth; }
        }

        public double MinObjHeight
        {
            get { return NotifyPropertyGet(() => MinObjHeight); }
            set { NotifyPropertySet(() => MinObjHeight, value); ObjHeight = ObjHeight; }
        }

        public double MaxObjHeight
        {
            get { return NotifyPropertyGet(() => MaxObjHeight); }
            set { NotifyPropertySet(() => MaxObjHeight, value); ObjHeight = ObjHeight; }
        }

        /// <summary>
        /// Set values are clamped into MinObjWidth..MaxObjWidth; setting a limit clamps it again.
        /// </summary>
        public double ObjWidth
        {
            get { return NotifyPropertyGet(() => ObjWidth); }
            set { SetObjSize(() => ObjWidth, Math.Max(MinObjWidth, Math.Min(MaxObjWidth, value))); }
        }

        /// <summary>
        /// Set values are clamped into MinObjHeight..MaxObjHeight; setting a limit clamps it again.
        /// </summary>
        public double ObjHeight
        {
            get { return NotifyPropertyGet(() => ObjHeight); }
            set { SetObjSize(() => ObjHeight, Math.Max(MinObjHeight, Math.Min(MaxObjHeight, value))); }
        }

        private void SetObjSize(Expression<Func<double>> property, double value)
        {
            if (value.Equals(NotifyPropertyGet(property)))
            {
                return;
            }

            NotifyPropertySet(property, value);
            SetSizeInteractiveAction?.Invoke(new Size(ObjWidth, ObjHeight));
        }
    }
}
