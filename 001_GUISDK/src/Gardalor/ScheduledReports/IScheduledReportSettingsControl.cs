using System;
using CommonTools.ScheduledReports;
using Gardalor;

namespace Gardalor.ScheduledReports
{
	/// <summary>
	/// Контрол отображения настроек отчета на интерфейсе плагина
	/// </summary>
	public interface IScheduledReportSettingsControl
	{
		/// <summary>
		/// Возможности отчета загрузки для выбранного движка
		/// </summary>
		IScheduledReportCapability Capability { get; }

		/// <summary>
		/// Изменение возможностей отчета
		/// </summary>
		event Action<IScheduledReportCapability> CapabilityChanged;

		/// <summary>
		/// Реакция на изменения в отчете
		/// </summary>
		event Action SettingsChanged;

		/// <summary>
		/// Получить обрабатываемые настройки
		/// </summary>
		/// <returns>Настройки периодического отчета</returns>
		IScheduledReportSettings GetReportSettings();

		/// <summary>
		/// Установить периодичность отчета
		/// </summary>
		/// <param name="periodCount">Количество периодов</param>
		/// <param name="periodType">Тип периода</param>
		void SetReportPeriod(int periodCount, PeriodType periodType);
	}

	/// <summary>
	/// Создатель интерфейса для настроек плановых отчетов
	/// </summary>
	public interface IScheduledReportSettingsControlCreator
	{
		/// <summary>
		/// Создать интерфейс для редактирования настроек периодических отчетов
		/// </summary>
		/// <param name="reportSettings">Исходная настройка плановых отчетов</param>
		/// <param name="pluginClientToolSet">Инструментарий работы с АРМом</param>
		/// <returns>Интерфейсный контрол</returns>
		IScheduledReportSettingsControl CreateReportSettingsControl(IScheduledReportSettings reportSettings, IPluginClientToolSet pluginClientToolSet);
	}
}
