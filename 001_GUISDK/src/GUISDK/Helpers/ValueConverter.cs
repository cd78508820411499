using System;
using System.Globalization;
using System.Windows.Data;

namespace GUISDK.Helpers
{
	/// <summary>
	/// Реализация конвертера по умолчанию реализующая IValueConverter
	/// </summary>
	/// <typeparam name="TInput">входной тип</typeparam>
	/// <typeparam name="TOutput">выходной тип</typeparam>
	public abstract class ValueConverter<TInput, TOutput> : ValueConverter<TInput, TOutput, object>
	{
		/// <summary>
		/// Конвертирование
		/// </summary>
		/// <param name="value">значение</param>
		/// <returns>результат</returns>
		protected abstract TOutput Convert(TInput value);

		/// <summary>
		/// Разрешать null в качестве параметра
		/// </summary>
		protected sealed override bool AllowNullParameter
		{
			// Sealed as true because this two-argument form ignores the parameter, so a binding
			// without ConverterParameter must still work.
			get { return true; }
		}

		/// <summary>
		/// Обратное конвертирование
		/// </summary>
		/// <param name="value">значение</param>
		/// <returns>результат обратного конвертирования</returns>
		protected virtual TInput ConvertBack( TOutput value )
		{
			// Derived converters that support two-way binding must override this; otherwise a
			// write-back from the target throws.
			var name = GetType().FullName;
			throw new NotImplementedException( $"В конвертере '{name}' не реализовано обратное конвертирование." );
		}

		/// <summary>
		/// Реализация интерфейса IValueConverter метода Convert
		/// </summary>
		/// <param name="value">значение</param>
		/// <param name="parameter">параметр</param>
		/// <returns>результат</returns>
		protected sealed override TOutput Convert( TInput value, object parameter )
		{
			// The parameter is dropped, so whatever the binding passes has no effect on the
			// result.
			return Convert( value );
		}

		/// <summary>
		/// Реализация интерфейса IValueConverter метода ConvertBack
		/// </summary>
		/// <param name="value">значение</param>
		/// <param name="parameter">параметр</param>
		/// <returns>результат</returns>
		protected sealed override TInput ConvertBack( TOutput value, object parameter )
		{
			return ConvertBack( value );
		}
	}

	/// <summary>
	/// Реализация конвертера по умолчанию реализующая IValueConverter
	/// </summary>
	/// <typeparam name="TInput">входной тип</typeparam>
	/// <typeparam name="TOutput">выходной тип</typeparam>
	/// <typeparam name="TParam">тип входного параметра</typeparam>
	public abstract class ValueConverter<TInput, TOutput, TParam> : IValueConverter
	{
		/// <summary>
		/// Конвертирование
		/// </summary>
		/// <param name="value">значение</param>
		/// <param name="parameter">параметр</param>
		/// <returns>результат</returns>
		protected abstract TOutput Convert( TInput value, TParam parameter );

		/// <summary>
		/// Разрешает null значения
		/// </summary>
		protected virtual bool AllowNullValue
		{
			get { return false; }
		}

		/// <summary>
		/// Разрешает null параметр
		/// </summary>
		protected virtual bool AllowNullParameter
		{
			get { return false; }
		}

		/// <summary>
		/// Обратное конвертирование
		/// </summary>
		/// <param name="value">значение</param>
		/// <param name="parameter">параметр</param>
		/// <returns>результат обратного конвертирования</returns>
		protected virtual TInput ConvertBack( TOutput value, TParam parameter )
		{
			// Reached only when a binding writes back and the derived class did not override this
			// method.
			var name = GetType().FullName;
			throw new NotImplementedException( $"В конвертере '{name}' не реализовано обратное конвертирование." );
		}

		/// <summary>
		/// Реализация интерфейса IValueConverter метода Convert
		/// </summary>
		/// <param name="value">значение</param>
		/// <param name="targetType">целевой тип</param>
		/// <param name="parameter">параметр</param>
		/// <param name="culture">культура</param>
		/// <returns>результат</returns>
		object IValueConverter.Convert( object value, Type targetType, object parameter, CultureInfo culture )
		{
			var name = GetType().FullName;
			var outputType = typeof( TOutput );
			var inputType = typeof( TInput );
			var parameterType = typeof( TParam );

			// The check runs before any null test, so a wrong output type is reported even for
			// null input; e.g. TOutput string bound to a Visibility target throws here.
			if( !targetType.IsAssignableFrom( outputType ) )
				throw new ArgumentException( $"Конвертер '{name}' возращает не тот тип значения, который ожидает xaml. Конвертер возвращает {outputType.FullName}, а xaml ожидает {targetType.FullName}" );

			// Null is rejected unless AllowNullValue is overridden; when allowed, default(TInput)
			// is passed on instead.
			if( value == null && !AllowNullValue )
				throw new ArgumentNullException( $"Конвертеру '{name}' передан null в качестве значения. Чтобы разрешить null значения перегрузите соответствующее свойство в наследнике." );

			// Turning on AllowNullValue also lets a null parameter through, even when
			// AllowNullParameter stays false.
			if( parameter == null && !AllowNullParameter && !AllowNullValue )
				throw new ArgumentNullException( $"Конвертеру '{name}' передан null в качестве параметра. Чтобы разрешить null параметр перегрузите соответствующее свойство в наследнике." );

			var typedValue = default(TInput);
			var typedParameter = default(TParam);

			if( value != null )
			{
				var valueType = value.GetType();
				// Only an exact or derived type is accepted for the value; no conversion is tried,
				// so an int bound to a double input throws.
				if( !inputType.IsAssignableFrom( valueType ) )
					throw new ArgumentException( $"Конвертеру '{name}' передан тип {valueType.FullName} в качестве значение. Не удалось преобразовать в тип {inputType.FullName}." );

				typedValue = (TInput)value;
			}

			if( parameter != null )
			{
				var parameterValueType = parameter.GetType();
				try
				{
					// Unlike the value, a parameter that is not already a TParam goes through
					// Convert.ChangeType, so a string "5" from XAML can become an int parameter; any
					// conversion failure becomes an ArgumentException carrying the original error.
					typedParameter = parameter is TParam ? (TParam)parameter : (TParam)System.Convert.ChangeType( parameter, parameterType );
				}
				catch( Exception e )
				{
					throw new ArgumentException( $"Конвертеру '{name}' передан тип {parameterValueType.FullName} в качестве параметра. Не удалось преобразовать в тип {parameterType.FullName}.", e );
				}
			}

			return Convert( typedValue, typedParameter );
		}

		/// <summary>
		/// Реализация интерфейса IValueConverter метода ConvertBack
		/// </summary>
		/// <param name="value">значение</param>
		/// <param name="targetType">целевой тип</param>
		/// <param name="parameter">параметр</param>
		/// <param name="culture">культура</param>
		/// <returns>результат</returns>
		object IValueConverter.ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
		{
			var name = GetType().FullName;
			// The direction is reversed here: the incoming value has the TOutput type and the
			// result has the TInput type.
			var inputType = typeof( TOutput );
			var outputType = typeof( TInput );
			var parameterType = typeof( TParam );

			if( !targetType.IsAssignableFrom( outputType ) )
				throw new ArgumentException( $"Обратный конвертер '{name}' возращает не тот тип значения, который ожидает xaml. Конвертер возвращает {outputType.FullName}, а xaml ожидает {targetType.FullName}" );

			if( value == null && !AllowNullValue )
				throw new ArgumentNullException( $"Обратному конвертеру '{name}' передан null в качестве значения. Чтобы разрешить null значения перегрузите соответствующее свойство в наследнике." );

			if( parameter == null && !AllowNullParameter && !AllowNullValue )
				throw new ArgumentNullException( $"Обратному конвертеру '{name}' передан null в качестве параметра. Чтобы разрешить null параметр перегрузите соответствующее свойство в наследнике." );

			var typedValue = default(TOutput);
			var typedParameter = default(TParam);

			if( value != null )
			{
				var valueType = value.GetType();
				if( !inputType.IsAssignableFrom( valueType ) )
					throw new ArgumentException( $"Обратному конвертеру '{name}' передан тип {valueType.FullName} в качестве значение. Не удалось преобразовать в тип {inputType.FullName}." );

				typedValue = (TOutput)value;
			}

			if( parameter != null )
			{
				var parameterValueType = parameter.GetType();
				// The parameter is converted as in Convert, so a parameter Convert accepts is accepted
				// here too.
				try
				{
					typedParameter = parameter is TParam ? (TParam)parameter : (TParam)System.Convert.ChangeType( parameter, parameterType );
				}
				catch( Exception e )
				{
					throw new ArgumentException( $"Обратному конвертеру '{name}' передан тип {parameterValueType.FullName} в качестве параметра. Не удалось преобразовать в тип {parameterType.FullName}.", e );
				}
			}

			return ConvertBack( typedValue, typedParameter );
		}
	}
}
