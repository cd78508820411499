namespace Gardalor.GUI
{
    /// <summary>
    /// Selects which input a filtered text box accepts. PhoneNumber also reformats what is typed.
    /// </summary>
    public enum FilteredTextBoxType
    {
        Digits,
        Letters,
        Punctuation,
        Symbol,
        Number,
        /// <summary>
        /// Все символы введенные в это поле отображаются в формате телефонного номера
        /// (+7 (XXX) XXX-XX-XX)
        /// Предполагается, что указывают этот тип для стран в которых используется такой же формат
        /// телефонного номера (например Россия)
        /// </summary>
        PhoneNumber,
        Any,
    }
}
