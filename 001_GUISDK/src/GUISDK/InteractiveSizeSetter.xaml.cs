/*
 * A WPF user control that lets the user set a width and a height with two sliders, kept in step
 * with a view model that the control creates and uses as its DataContext. Callers set the min,
 * max, header and channel through dependency properties, and each property's change callback
 * copies the value into the view model. Slider moves go through SizeWidth or SizeHeight into the
 * view model and then into SettedSize. Size changes that the view model raises also land in
 * SettedSize. SettedSizeChanged then writes both slider values, so every size change ends there.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GUISDK
{
    /// <summary>
    /// Interaction logic for InteractiveSizeSetter.xaml
    /// </summary>
    public partial class InteractiveSizeSetter : UserControl
    {
        #region Dependency Properties

        /// <summary>
        /// MinSize and MaxSize give no default in their metadata, so they start at the zero Size.
        /// Their callbacks run only when a caller assigns a different value.
        /// </summary>
        public static readonly DependencyProperty MinSizeProperty =
            DependencyProperty.Register("MinSize",
                                        typeof(Size),
                                        typeof(InteractiveSizeSetter),
                                        new UIPropertyMetadata(MinSizeChanged));

        public static readonly DependencyProperty MaxSizeProperty =
            DependencyProperty.Register("MaxSize",
                                        typeof(Size),
                                        typeof(InteractiveSizeSetter),
                                        new UIPropertyMetadata(MaxSizeChanged));

        /// <summary>
        /// The header string is passed to the view model as it is, null included.
        /// </summary>
        public static readonly DependencyProperty ControlHeaderProperty =
            DependencyProperty.Register("ControlHeader",
                                        typeof(string),
                                        typeof(InteractiveSizeSetter),
                                        new UIPropertyMetadata(ControlHeaderChanged));

        /// <summary>
        /// SettedSize is the shown size, and its change callback is the one place that writes both
        /// sliders.
        /// </summary>
        public static readonly DependencyProperty SettedSizeProperty =
            DependencyProperty.Register("SettedSize",
                                        typeof(Size),
                                        typeof(InteractiveSizeSetter),
                                        new UIPropertyMetadata(SettedSizeChanged));

        /// <summary>
        /// The callback only fires when the value changes, so assigning Guid.Empty leaves the view
        /// model's ChannelId as it was.
        /// </summary>
        public static readonly DependencyProperty ChannelIdProperty =
            DependencyProperty.Register("ChannelId",
                                        typeof(Guid),
                                        typeof(InteractiveSizeSetter),
                                        new UIPropertyMetadata(Guid.Empty, ChannelIdChanged));
        #endregion

        #region Fields

        /// <summary>
        /// The view model is created once in the constructor. The static change callbacks reach it
        /// through the instance they cast from depObj.
        /// </summary>
        private readonly Plugins.InteractiveSizeSetter.InteractiveSizeSetterViewModel _viewModel;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for InteractiveSizeSetter
        /// </summary>
        public InteractiveSizeSetter()
        {
            InitializeComponent();

            // The view model starts at 0.5 by 0.5 and receives this control.
            _viewModel = new Plugins.InteractiveSizeSetter.InteractiveSizeSetterViewModel(this, new Size(0.5, 0.5));

            DataContext = _viewModel;

            // Sizes raised by the view model are routed through SettedSize, so they reach the
            // sliders through SettedSizeChanged.
            _viewModel.SetSizeInteractiveAction += newSize => SettedSize = newSize;

            // The binding source is a plain CLR property on this control, which raises no change
            // notification. Slider edits therefore reach SizeWidth through the binding, but the
            // reverse direction relies on SettedSizeChanged setting the slider values directly.
            Binding bindProperty = new Binding("SizeWidth")
            {
                Source = this
            };

            SlWidth.SetBinding(Slider.ValueProperty, bindProperty);

            bindProperty = new Binding("SizeHeight")
            {
                Source = this
            };

            SlHeight.SetBinding(Slider.ValueProperty, bindProperty);

            // The initial size was raised before the handler above was attached, so it is shown here.
            SettedSize = new Size(_viewModel.ObjWidth, _viewModel.ObjHeight);
        }

        #endregion

        #region Public properties
        /// <summary>
        /// Min size
        /// </summary>
        public Size MinSize
        {
            get => (Size)GetValue(MinSizeProperty);
            set => SetValue(MinSizeProperty, value);
        }

        /// <summary>
        /// On Min size changed
        /// </summary>
        /// <param name="depObj"></param>
        /// <param name="args"></param>
        private static void MinSizeChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            var objChanged = (InteractiveSizeSetter)depObj;
            var newSize = (Size)args.NewValue;
            var vm = objChanged._viewModel;

            // For example, MinSize = (10, 20) gives MinObjHeight 20 and MinObjWidth 10.
            vm.MinObjHeight = newSize.Height;
            vm.MinObjWidth = newSize.Width;
        }

        /// <summary>
        /// Max size
        /// </summary>
        public Size MaxSize
        {
            get => (Size)GetValue(MaxSizeProperty);
            set => SetValue(MaxSizeProperty, value);
        }

        /// <summary>
        /// On Max size changed handler
        /// </summary>
        /// <param name="depObj"></param>
        /// <param name="args"></param>
        private static void MaxSizeChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            var objChanged = (InteractiveSizeSetter)depObj;
            var newSize = (Size)args.NewValue;
            var vm = objChanged._viewModel;

            // This mirrors MinSizeChanged: for example, MaxSize = (300, 200) gives MaxObjHeight
            // 200 and MaxObjWidth 300.
            vm.MaxObjHeight = newSize.Height;
            vm.MaxObjWidth = newSize.Width;
        }

        /// <summary>
        /// Set header for setted size GroupBox
        /// </summary>
        public string ControlHeader
        {
            get => (string)GetValue(ControlHeaderProperty);
            set => SetValue(ControlHeaderProperty, value);
        }

        /// <summary>
        /// On Control header changed
        /// </summary>
        /// <param name="depObj"></param>
        /// <param name="args"></param>
        private static void ControlHeaderChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            var objChanged = (InteractiveSizeSetter)depObj;

            var newHeader = (string)args.NewValue;
            var vm = objChanged._viewModel;

            vm.GroupBoxHeader = newHeader;
        }

        /// <summary>
        /// Width
        /// </summary>
        public double SizeWidth
        {
            // The getter reads SettedSize, not the view model.
            get => SettedSize.Width;

            set
            {
                _viewModel.ObjWidth = value;
                // The width is read back from the view model after it is set, so the value the
                // view model stores becomes the shown width. For example, with SettedSize (0.5,
                // 0.3), a slider move to 0.8 gives (view model width, 0.3), and the height is
                // kept.
                SettedSize = new Size(_viewModel.ObjWidth, SettedSize.Height);
            }
        }

        /// <summary>
        /// Height
        /// </summary>
        public double SizeHeight
        {
            get => SettedSize.Height;

            set
            {
                _viewModel.ObjHeight = value;
                // This mirrors SizeWidth: the view model's stored height is used and the current
                // width is kept.
                SettedSize = new Size(SettedSize.Width, _viewModel.ObjHeight);
            }
        }

        /// <summary>
        /// Setted size
        /// </summary>
        public Size SettedSize
        {
            get => (Size)GetValue(SettedSizeProperty);
            set => SetValue(SettedSizeProperty, value);
        }

        /// <summary>
        /// On Setted size changed
        /// </summary>
        /// <param name="depObj"></param>
        /// <param name="args"></param>
        private static void SettedSizeChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            var objChanged = (InteractiveSizeSetter)depObj;

            var newSize = (Size)args.NewValue;

            // If writing a slider reaches SizeWidth or SizeHeight again, the value is the same
            // one, so SettedSize is assigned an equal Size. That assignment raises no further
            // change callback, so the update stops there.
            objChanged.SlWidth.Value = newSize.Width;
            objChanged.SlHeight.Value = newSize.Height;
        }

        /// <summary>
        /// Setup channel id
        /// </summary>
        public Guid ChannelId
        {
            get => (Guid)GetValue(ChannelIdProperty);
            set => SetValue(ChannelIdProperty, value);
        }

        /// <summary>
        /// On Channel Id changed
        /// </summary>
        /// <param name="depObj"></param>
        /// <param name="args"></param>
        private static void ChannelIdChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            var objChanged = (InteractiveSizeSetter)depObj;

            var channelId = (Guid)args.NewValue;
            var vm = objChanged._viewModel;
            // The new channel is passed on unchanged, with no check for Guid.Empty.
            vm.ChannelId = channelId;
        }
        #endregion
    }
}
