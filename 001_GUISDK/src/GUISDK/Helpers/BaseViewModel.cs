/*
 * Base for view models that raises property-change notifications and tracks validation errors by
 * property name. Subclass properties keep their values in a shared dictionary through
 * NotifyPropertyGet and NotifyPropertySet. They record or clear errors through the MarkProperty
 * methods, which also report when overall validity flips. Property names are taken from lambda
 * expressions rather than strings.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Gardalor;

namespace GUISDK.Helpers
{
	public abstract class BaseViewModel : INotifyPropertyChanged, IDataErrorInfo
	{
		/// <summary>
		/// Backing store for notify properties, keyed by property name, so subclasses need no
		/// backing fields.
		/// </summary>
		private readonly ConcurrentDictionary<string, object> _notifyPropertyValues;
		private readonly ConcurrentDictionary<string, string> _propertyValidationErrors;
		public event PropertyChangedEventHandler PropertyChanged;

		public string Error { get; set; }

		/// <summary>
		/// Returns the recorded error for the name, or null when the property has none.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				if (!_propertyValidationErrors.ContainsKey(columnName))
				{
					return null;
				}
				return _propertyValidationErrors[columnName];
			}
		}

		/// <summary>
		/// True only while no property has a recorded error.
		/// </summary>
		public bool AreAllPropertiesValid => !_propertyValidationErrors.Keys.Any();

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
		{
			if (!string.IsNullOrWhiteSpace(propertyName))
			{
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		protected BaseViewModel()
		{
			_notifyPropertyValues = new ConcurrentDictionary<string, object>();
			_propertyValidationErrors = new ConcurrentDictionary<string, string>();

			// Any failure to get an injector is swallowed, and construction continues without
			// injection. Injection runs here, before the derived constructor's body.
			IFieldDependenciesInjector injector = null;
			try
			{
				injector = FieldDependenciesInjectorProvider.GetDependenciesInjector();
			}
			catch (Exception)
			{
				// ignored
			}
			injector?.InjectDependencies(this);
		}

		public event Action AreAllPropertiesValidChanged;

		protected void MarkPropertyValid<T>(Expression<Func<T>> property)
		{
			var propertyName = GetPropertyName(property);
			var oldAreAllPropertiesValidValue = AreAllPropertiesValid;
			string error;
			_propertyValidationErrors.TryRemove(propertyName, out error);

			OnPropertyChanged(propertyName);

			// The aggregate events fire only on a flip, for example when the last error is removed
			// and validity goes from false to true.
			if (oldAreAllPropertiesValidValue == AreAllPropertiesValid)
			{
				return;
			}

			OnPropertyChanged(nameof(AreAllPropertiesValid));
			AreAllPropertiesValidChanged?.Invoke();
		}

		protected void MarkPropertyInvalid<T>(Expression<Func<T>> property, string errorMessage)
		{
			if (string.IsNullOrWhiteSpace(errorMessage))
			{
				throw new ArgumentException(@"Error message must not be empty.", nameof(errorMessage));
			}

			var oldAreAllPropertiesValidValue = AreAllPropertiesValid;
			var propertyName = GetPropertyName(property);
			_propertyValidationErrors[propertyName] = errorMessage;

			OnPropertyChanged(propertyName);

			if (oldAreAllPropertiesValidValue == AreAllPropertiesValid)
			{
				return;
			}

			OnPropertyChanged(nameof(AreAllPropertiesValid));
			AreAllPropertiesValidChanged?.Invoke();
		}

		protected void MarkPropertyInvalid<T>(Expression<Func<T>> property)
		{
			var propertyName = GetPropertyName(property);
			// Builds a default message, for example "Age is invalid" for a property named Age.
			MarkPropertyInvalid(property, $"{propertyName} is invalid");
		}

		protected void NotifyPropertySet<T>(Expression<Func<T>> notifyProperty, T newValue)
		{
			string propertyName = GetPropertyName(notifyProperty);

			// Seeds default(T) first, so the first set is compared against the default. Setting an
			// int property to 0 the first time raises nothing.
			_notifyPropertyValues.TryAdd(propertyName, default(T));
			object oldValue;
			_notifyPropertyValues.TryGetValue(propertyName, out oldValue);

			if (IsEquals(oldValue, newValue))
			{
				return;
			}
			// Replaces the value only if the entry still holds oldValue.
			_notifyPropertyValues.TryUpdate(propertyName, newValue, oldValue);

			OnPropertyChanged(propertyName);
		}

		protected T NotifyPropertyGet<T>(Expression<Func<T>> notifyProperty)
		{
			string propertyName = GetPropertyName(notifyProperty);
			// An unset property reads as default(T) and is stored at that value.
			return (T)_notifyPropertyValues.GetOrAdd(propertyName, default(T));
		}

		private string GetPropertyName<T>(Expression<Func<T>> expr)
		{
			// The body must be a plain member access such as () => Name. Any other shape fails the
			// cast.
			return ((MemberExpression)expr.Body).Member.Name;
		}

		private bool IsEquals<T>(T obj1, T obj2)
		{
			// Compares nulls safely. Otherwise it uses the first value's Equals, so boxed values
			// compare by value.
			if (obj1 == null)
			{
				return obj2 == null;
			}
			return obj1.Equals(obj2);
		}
	}
}
