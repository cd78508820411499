/*
 * Checks the GUI SDK base view model and some small helpers. A nested test view model exposes one
 * int property, Count, and wraps the protected validation methods so tests can drive them; a
 * recording injector captures what the global injector provider hands it. Other tests cover
 * context menu items and English display texts.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using GUISDK;
using GUISDK.Controls;
using GUISDK.Helpers;
using Xunit;

namespace SdkTests
{
    public class GuiSdkTests
    {
        [Fact]
        public void ViewModelNotifiesOnlyChangedValues()
        {
            var viewModel = new TestViewModel();
            var changed = new List<string>();
            viewModel.PropertyChanged += (sender, args) => changed.Add(args.PropertyName);

            // Count starts at 0, so setting 0 raises nothing; 2 raises, the second 2 does not, and
            // 3 raises, giving two notifications.
            viewModel.Count = 0;
            viewModel.Count = 2;
            viewModel.Count = 2;
            viewModel.Count = 3;

            Assert.Equal(new[] { "Count", "Count" }, changed);
            Assert.Equal(3, viewModel.Count);
        }

        [Fact]
        public void ViewModelReportsErrorsAndOverallValidityChanges()
        {
            var viewModel = new TestViewModel();
            var changed = new List<string>();
            var validityChanges = 0;
            viewModel.PropertyChanged += (sender, args) => changed.Add(args.PropertyName);
            viewModel.AreAllPropertiesValidChanged += () => validityChanges++;

            // Marking invalid without a message changes overall validity, raising "Count" and
            // "AreAllPropertiesValid"; marking again with a message raises only "Count"; Validate
            // raises both again. That gives the five names and two validity changes.
            viewModel.Invalidate(null);
            viewModel.Invalidate("Too big");
            // The indexer returns the error text by property name, and null once the property is
            // valid.
            Assert.Equal("Too big", viewModel["Count"]);
            Assert.False(viewModel.AreAllPropertiesValid);

            viewModel.Validate();
            Assert.Null(viewModel["Count"]);
            Assert.True(viewModel.AreAllPropertiesValid);
            Assert.Equal(2, validityChanges);
            Assert.Equal(new[] { "Count", "AreAllPropertiesValid", "Count", "Count", "AreAllPropertiesValid" }, changed);
            // A whitespace-only error text is rejected.
            Assert.Throws<ArgumentException>(() => viewModel.Invalidate(" "));
        }

        [Fact]
        public void ViewModelGetsTheRegisteredInjector()
        {
            var injector = new RecordingInjector();
            // The provider is static, so the injector is cleared in finally to keep later tests
            // from seeing it.
            FieldDependenciesInjectorProvider.SetDependenciesInjector(injector);
            try
            {
                var viewModel = new TestViewModel();

                // Constructing the view model must pass the new instance to the registered
                // injector.
                Assert.Contains(viewModel, injector.Targets);
            }
            finally
            {
                FieldDependenciesInjectorProvider.SetDependenciesInjector(null);
            }
        }

        [Fact]
        public void ContextMenuItemRaisesItsActionWhenExecuted()
        {
            var item = ContextMenuItem.CreateContextMenuItem("Copy", ContextMenuAction.Copy);
            var actions = new List<ContextMenuAction>();
            item.ActionExecuted += actions.Add;

            item.ActionCommand.Execute(null);

            Assert.Equal(ContextMenuAction.Copy, Assert.Single(actions));
            Assert.True(item.IsEnabled);
            Assert.True(ContextMenuItem.CreateSeparatorItem().IsSeparator);
        }

        [Fact]
        public void ButtonsAndReportsShowEnglishTexts()
        {
            Assert.Equal("Yes", MessageBoxButtonType.Yes.GetLocalizedDescription());
            Assert.Equal("Cancel", MessageBoxButtonType.Cancel.GetLocalizedDescription());
            Assert.Equal("Info", MessageBoxType.Info.GetLocalizedDescription());
            // A key with no translation comes back as the key itself.
            Assert.Equal("GUI.Missing", Localization.LocalizationManager.Instance.Translate("GUI.Missing"));
        }

        private class TestViewModel : BaseViewModel
        {
            public int Count
            {
                // The property value is stored and read by the name taken from the expression; the
                // setter notifies only when the value changes.
                get { return NotifyPropertyGet(() => Count); }
                set { NotifyPropertySet(() => Count, value); }
            }

            public void Invalidate(string error)
            {
                if (error == null)
                {
                    MarkPropertyInvalid(() => Count);
                }
                else
                {
                    MarkPropertyInvalid(() => Count, error);
                }
            }

            public void Validate()
            {
                MarkPropertyValid(() => Count);
            }
        }

        private class RecordingInjector : IFieldDependenciesInjector
        {
            public readonly List<object> Targets = new List<object>();

            public void InjectDependencies(object target)
            {
                lock (Targets)
                {
                    Targets.Add(target);
                }
            }
        }
    }
}
