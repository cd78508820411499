namespace GUISDK.Controls
{
    /// <summary>
    /// Контекст использования SecureConnectionButton. В зависимости от последнего будут отображаться разные тултипы
    /// </summary>
    public enum SecureConnectionButtonUsageContext
    {
        /// <summary>
        /// Кнопка используется на странице настроек камер (так же как и каналов нетсервера)
        /// </summary>
        Cameras,
        /// <summary>
        /// Кнопка используется на странице настроек серверов
        /// </summary>
        Servers,
        /// <summary>
        ///  Кнопка используется на странице настроек внешних систем
        /// </summary>
        ExternalSystems
    }
}
