/*
 * Holds the viewer's shared static settings: two static events through which any class reports
 * errors and change messages, enums for grid columns, screen kinds and Y-range modes, working
 * folders and point limits, the colour palette, index-ordered option texts and the Russian
 * captions of the windows and messages. Every member is public static and mutable, so a value set
 * by one form is seen by all others. DeviceVariables raises its messages through SetErrorEvent and
 * SetEVENTEvent, starts its project name from DefaultPrjName and colours new pens and events from
 * ColorList. Deviation_Enums adds the kind of line graph.
 */
using System;
using System.Drawing;

namespace SELVETIX.Variables
{
	/// <summary>
	/// Константы, перечисления, папки и надписи просмотрщика.
	/// CopyDir, ApplicationDIR, ArhivesDIR, SELVETIX69DIRname и общие с загрузчиком надписи
	/// объявлены в DVlauncher.Constants_Enums (DVlauncher/src/Constants_enums.cs).
	/// </summary>
	public class Constants_Enums : DVlauncher.Constants_Enums
	{
		#region События ошибок и изменений
		/// <summary>
		/// Static, so one subscriber list serves the whole program; a handler attached here
		/// receives errors from every sender that calls SetErrorEvent.
		/// </summary>
		public static event VarERROREventHandler ErrorEvent;
		/// <summary>
		/// Receives informational change messages, such as a new network address, report or screen,
		/// raised through SetEVENTEvent.
		/// </summary>
		public static event VarEVENTEventHandler EVENTEvent;

		public static void SetErrorEvent(object sender, ErrorEventArgs e)
		{
			// The delegate is copied to a local first, so a handler removed by another thread
			// between the null test and the call cannot leave a null to invoke; with no
			// subscribers the call does nothing.
			VarERROREventHandler handler = ErrorEvent;
			if (handler != null) handler(sender, e);
		}
		/// <summary>
		/// Same pattern as SetErrorEvent; the sender is forwarded unchanged so handlers can tell
		/// which object raised the message.
		/// </summary>
		public static void SetEVENTEvent(object sender, EVENTEventArgs e)
		{
			VarEVENTEventHandler handler = EVENTEvent;
			if (handler != null) handler(sender, e);
		}
		#endregion

		#region Перечисления
		/// <summary>столбцы таблицы перьев (PensGrid)</summary>
		public enum GridCols { CheckCol = 0, ErrCol = 2, ColorCol = 3, WidthCol = 4, LineStyleCol = 5 }
		/// <summary>вид графика (DeviceVariables.ScreenType): 0 - линейный график, 1 - диаграммная бумага, 2 - графики по осям Y1..Y5</summary>
		public enum ScreenTypes { digitonscr = 1, ostvoscr = 2 }
		/// <summary>
		/// Values start at 1, so a default-initialised field of this type holds 0, which names no
		/// member.
		/// </summary>
		public enum Screenum { Multiscreen = 1, SupperScreen = 2 }
		/// <summary>пункты списков RangeType: автоматический / заданный диапазон оси Y</summary>
		public enum YRangeType { Auto = 0, Custom = 1 }
		#endregion

		#region Папки, проект, настройки
		/// <summary>
		/// Folder and file paths start as empty strings and are assigned at run time before being
		/// combined with file names.
		/// </summary>
		public static string PrjDir = "";
		public static string PrjFile = "";
		public static string ImagesDIR = "";
		public static string ExcelFilesDIR = "";
		public static string ReportFilesDIR = "";
		/// <summary>
		/// DeviceVariables uses this as its initial PrjName and as the first line written when the
		/// last-project file has to be created.
		/// </summary>
		public static string DefaultPrjName = "Новый проект";
		public static byte LanguageID = 0;
		public static bool ShowMilliseconds = false;
		/// <summary>число точек, запрашиваемых из архива за один раз</summary>
		public static int GetingPointCount = 1000;
		/// <summary>наибольшее число точек графика пера; сверх него точки прореживаются</summary>
		public static uint MaxSerPointCount = 4000;
		#endregion

		#region Цвета
		/// <summary>цвета перьев, событий, бумаги, сетки и текста; по индексу совпадают с картинками PensColorList</summary>
		public static Color[] ColorList = new Color[] {
			Color.White, Color.Blue, Color.Red, Color.Green, Color.Magenta, Color.Black, Color.DarkOrange,
			Color.Brown, Color.Cyan, Color.Silver, Color.Navy, Color.DarkRed, Color.DarkGreen, Color.Purple,
			Color.Olive, Color.Teal, Color.Gold, Color.LimeGreen, Color.DeepPink, Color.DodgerBlue, Color.Chocolate,
			Color.DarkViolet, Color.SeaGreen, Color.SteelBlue, Color.Crimson, Color.DarkGoldenrod, Color.Gray, Color.DimGray };
		public static Color ErrorColor = Color.Red;
		/// <summary>
		/// Setpoint colours follow the order of UstType: none in gray, upper in red, lower in blue;
		/// the trend colours below mirror TrendType the same way.
		/// </summary>
		public static Color UstNonColor = Color.Gray;
		public static Color UstUpColor = Color.Red;
		public static Color UstLowColor = Color.Blue;
		public static Color TrdNonColor = Color.Gray;
		public static Color TrdUpColor = Color.Red;
		public static Color TrdLowColor = Color.Blue;
		#endregion

		#region Списки значений
		/// <summary>скорости диаграммной бумаги, по порядку таблицы Pspeed в GraphikForm (4 пикселя на мм)</summary>
		public static string[] PaperSpeed = new string[] { "10 мм/ч", "20 мм/ч", "60 мм/ч", "120 мм/ч", "240 мм/ч",
			"10 мм/мин", "20 мм/мин", "60 мм/мин", "120 мм/мин", "240 мм/мин" };
		/// <summary>
		/// GraphicScale and ScreenAlign hold two entries each, so a stored 0 or 1 setting maps
		/// straight to its caption by index.
		/// </summary>
		public static string[] GraphicScale = new string[] { "индивидуального масштаба", "общего масштаба" };
		public static string[] ScreenAlign = new string[] { "Вертикально", "Горизонтально" };
		/// <summary>
		/// In OnOff and YesNo index 0 is the negative answer, so a flag turned into 0 or 1 selects
		/// the matching text.
		/// </summary>
		public static string[] OnOff = new string[] { "Выкл", "Вкл" };
		public static string[] YesNo = new string[] { "Нет", "Да" };
		/// <summary>
		/// Index 0 means not set in both UstType and TrendType, followed by upper/rise and
		/// lower/fall; the setpoint and trend colour fields use the same order.
		/// </summary>
		public static string[] UstType = new string[] { "Не задан", "Верхняя", "Нижняя" };
		/// <summary>
		/// Two ways of combining setpoint conditions: index 0 logical, index 1 majority.
		/// </summary>
		public static string[] MajorType = new string[] { "Логическая", "Мажоритарная" };
		public static string[] TrendType = new string[] { "Не задан", "Рост", "Падение" };
		/// <summary>
		/// Ready-made unit names; they are plain strings, so a unit can be picked from here or
		/// typed freely wherever units are stored as text.
		/// </summary>
		public static string[] RazmRus = new string[] { "°C", "%", "кПа", "МПа", "кгс/см2", "м^3/ч", "т/ч", "А", "В", "кВт" };
		/// <summary>по индексу ReportClass.RepModeEnum</summary>
		public static string[] ReportType = new string[] { "За период", "Суточный", "Месячный", "Годовой" };
		/// <summary>0 - отчёт из архива прибора, 1 - расчётный отчёт</summary>
		public static string[] ReportState = new string[] { "Архивный", "Расчётный" };
		/// <summary>по индексу таблицы periods в ReportClass.Set_RepPeriod</summary>
		public static string[] RepPeriod = new string[] { "1 час", "2 часа", "3 часа", "4 часа", "6 часов", "8 часов", "12 часов" };
		/// <summary>единица времени интегратора отчёта: 0 - час, 1 - минута, 2 - секунда</summary>
		public static string[] TimeScale = new string[] { "час", "минута", "секунда" };
		#endregion

		#region Надписи
		/// <summary>
		/// Captions below are plain mutable strings; several end with a space or a colon because a
		/// name, count or detail is appended after them when shown.
		/// </summary>
		public static string PleaseWaitText = "Пожалуйста, подождите...";
		public static string DataUdateCaptionLabel = "Обновление данных";
		public static string DataExportCaptionLabel = "Экспорт данных";
		public static string ProjectLoadCaptionLabel = "Загрузка проекта";
		/// <summary>
		/// Generic column headers for time and value; EventText ends with a colon so it can head a
		/// list.
		/// </summary>
		public static string TimeText = "Время";
		public static string ValueText = "Значение";
		public static string EventText = "События:";
		public static string CommentsLabel = "Комментарии";
		/// <summary>
		/// Ends with a colon and space so the number of errors can be appended directly.
		/// </summary>
		public static string ErrorCountText = "Количество ошибок при загрузке: ";
		public static string ErrorDirCaption = "Выбранная директория не найдена ";
		public static string ErrOpenDBText = "Не удалось открыть архив ";
		public static string WarningOpenDBText = "Этот архив уже открыт ";
		/// <summary>
		/// The number 5 is part of the text only; it changes only by editing this wording.
		/// </summary>
		public static string WarningAddDBText = "Открыто максимальное количество архивов (5) ";
		public static string WarningOpenPrjText = "Файл не является файлом проекта или повреждён ";
		/// <summary>
		/// Starts in lower case and ends with a colon and space, so it reads as the middle of a
		/// longer message with a count after it.
		/// </summary>
		public static string WarningDataLimitText = "слишком много интервалов для отображения: ";
		/// <summary>
		/// Archive warnings end with a space, leaving room for an appended archive name or detail.
		/// </summary>
		public static string NoOpenArhsCaption = "Нет открытых архивов ";
		public static string AreUSureOpenArhsCaption = "Вы действительно хотите закрыть архив";
		/// <summary>
		/// The \n splits each question into two lines in the message box.
		/// </summary>
		public static string AreUSureLoadPrjCaption = "Текущий проект будет закрыт.\nЗагрузить другой проект?";
		public static string AreUSureNewPrjCaption = "Текущий проект будет закрыт.\nСоздать новый проект?";
		public static string AreUSureExportPrjCaption = "Экспортировать проект?";
		public static string AreUSureDelLineCaption = "Вы действительно хотите удалить выделенную линейку?";

		/// <summary>
		/// Texts of the archive copy window: title, the two group captions, the drive choice, and
		/// progress and result messages.
		/// </summary>
		public static string ArhСWindowName = "Копирование архива ";
		public static string ArhСWhatLabel = "Что копировать";
		public static string ArhСWhereLabel = "Куда копировать";
		public static string ArhСSelDriveLabel = "Выберите носитель для копирования архива:";
		public static string ArhСSelDriveCBLabel = "Скопировать в произвольную директорию";
		public static string ArhСSelAllLabel = "Копировать всё";
		public static string ArhCSelStartLabel = "Идёт копирование.... ";
		public static string ArhСSelStopLabel = "Копирование завершено. ";
		public static string ArhСOkDataLabel = "Архив скопирован ";
		public static string ArhCSelErrorLabel = "Ошибка копирования архива ";

		/// <summary>
		/// Archive deletion window texts; the error text ends with a space for an appended detail.
		/// </summary>
		public static string ArhDelWindowName = "Удаление архива ";
		public static string ArhDelPartLabel = "Выберите часть";
		public static string ArhDelErrorLabel = "Ошибка удаления архива ";

		/// <summary>
		/// Archive search window texts, including the dialogs shown when nothing is found or when
		/// the chosen pen has no archive.
		/// </summary>
		public static string ArhFWindowName = "Поиск в архиве";
		public static string ArhFObject = "Объект поиска";
		public static string ArhFTimeMIN = "Время Min:";
		public static string ArhFTimeMAX = "Время Max:";
		public static string ArhFValMIN = "Значение Min:";
		public static string ArhFValMAX = "Значение Max:";
		public static string ArhFind = "Найти...";
		public static string ArhFindNext = "Найти далее";
		public static string ArhFindWarning = "Нет перьев для поиска ";
		public static string ArhNoFindCaption = "Поиск";
		public static string ArhNoFindText = "Значение не найдено ";
		public static string ArhNoArhPenCaption = "Выбранное перо не архивное ";
		public static string ShowArhCaption = "Значение найдено";
		public static string ShowArhText = "Показать на графике?";

		/// <summary>
		/// Archive loading progress texts; ArhLListLoaded, ArhLListPoint and ArhLListFilter are
		/// short fragments rather than sentences, meant to be joined with numbers.
		/// </summary>
		public static string ArhLWindowName = "Загрузка архива... ";
		public static string ArhLWindowEndName = "Загрузка архива завершена ";
		public static string ArhLUpLabel = "Выбранный интервал:";
		public static string ArhLListLoaded = "загружено";
		public static string ArhLListPoint = "точек: ";
		public static string ArhLListFilter = "прореживание: ";
		public static string ArhLListNoData = "Нет данных в выбранном интервале ";
		public static string ArhLListGetDataErr = "ошибка чтения данных из архива ";
		public static string ArhLListLowTimeErr = "последние данные раньше начала интервала ";

		/// <summary>
		/// Archive overview window; the two analysis texts sit above and below the number of points
		/// about to be loaded.
		/// </summary>
		public static string ArhOWindowName = "Архив";
		public static string ArhOGraphHeader = "Данные в архиве";
		public static string ArhOPenNameLabel = "Перо";
		public static string ArhOStartTimeLabel = "Начало";
		public static string ArhOEndTimeLabel = "Конец";
		public static string ArhOPointCountLabel = "Кол-во точек";
		public static string ArhOEventNameLabel = "Событие";
		public static string ArhOAnalizeCaption = "Анализ архива";
		public static string ArhOAnalizeTextUp = "В выбранном интервале будет загружено точек:";
		public static string ArhOAnalizeTextDown = "Продолжить загрузку?";

		/// <summary>
		/// Pen editor texts, including the refusals for an invalid or duplicate name and for an
		/// archive pen, which cannot be changed.
		/// </summary>
		public static string PenAddWindowName = "Перо";
		public static string PenAddName = "Имя пера";
		public static string PenAddRazm = "Ед. измерения";
		public static string PenAddType = "Тип пера";
		public static string PenAddCalcType = "Вычисляемое";
		public static string PenAddTableType = "Табличное";
		public static string PenAddDataCalcCaptionText = "Вычисление таблицы точек";
		public static string PenAddSourceList = "Доступно";
		public static string PenAddCalcList = "Используемые";
		public static string PenAddNewText = "Новое перо";
		public static string PenAddRemoveText = "Удалить перо";
		public static string PenAddDataDelText = "Рассчитанные данные пера будут удалены. Продолжить?";
		public static string PenAddIncorrectNameData = "Недопустимое имя пера ";
		public static string PenAddExistsNameData = "Перо с таким именем уже существует ";
		public static string PenAddBasePenData = "Архивное перо нельзя изменить или удалить ";
		public static string PenAddСalcNoData = "Нет данных для вычисления ";

		/// <summary>
		/// Column and node captions of the pen tree with its setpoints and trends; UstTreeDelayUnit
		/// is the seconds unit shown after the delay.
		/// </summary>
		public static string PenTreeNameLabel = "Имя";
		public static string PenTreeColorLabel = "Цвет";
		public static string PenTreeStyleLabel = "Стиль";
		public static string PenTreeErrLabel = "Показывать ошибки";
		public static string PenTreeThickLabel = "Толщина линии";
		public static string PenFilterStepLabel = "Шаг прореживания";
		public static string MaxValLabel = "Max";
		public static string MinValLabel = "Min";
		public static string UstTreeNameLabel = "Уставки";
		public static string UstTreeGisterLabel = "Гистерезис";
		public static string UstTreeMajorLabel = "Логика";
		public static string UstTreeDelayLabel = "Задержка";
		public static string UstTreeDelayUnit = "с";
		public static string TrendTreeNameLabel = "Тренды";
		public static string TrendTreeTimeLabel = "Время";
		/// <summary>
		/// Scale-limit checks: the minimum must stay below the maximum and the maximum above the
		/// minimum.
		/// </summary>
		public static string MinShkalHiText = "Минимум шкалы должен быть меньше максимума ";
		public static string MaxShkalLowText = "Максимум шкалы должен быть больше минимума ";

		/// <summary>
		/// LineLabel ends with a space so a ruler number can follow it.
		/// </summary>
		public static string LineLabel = "Линейка ";
		public static string LinTreeNameLabel = "Имя";
		public static string LinTreeTimeLabel = "Время";
		public static string LinAddErrText = "Добавлено максимальное количество линеек ";
		public static string NoShowLineText = "Линейка вне отображаемого интервала ";

		/// <summary>
		/// Report tree captions; the column labels match the page fields DeviceVariables fills from
		/// the archive: average, minimum and maximum with their times, integral and breaks count.
		/// </summary>
		public static string RepTreeNameLabel = "Отчёт";
		public static string RepTreeTypeLabel = "Тип";
		public static string RepTreePerLabel = "Период";
		public static string RepTreePer1dLabel = "Сутки";
		public static string RepTreePer1mLabel = "Месяц";
		public static string RepTreePer1yLabel = "Год";
		public static string RepTreePageNameLabel = "Страница";
		public static string RepTreePageLabel = "Страница ";
		public static string RepTreeStartColLabel = "Начало";
		public static string RepTreeEndColLabel = "Конец";
		public static string RepTreeAverageColLabel = "Среднее";
		public static string RepTreeMinColLabel = "Минимум";
		public static string RepTreeMinTimeColLabel = "Время минимума";
		public static string RepTreeMaxColLabel = "Максимум";
		public static string RepTreeMaxTimeColLabel = "Время максимума";
		public static string RepTreeIntegrColLabel = "Интеграл";
		public static string RepTreeBreaksColLabel = "Нарушения";
		public static string RepAddBasePenData = "Архивный отчёт нельзя изменить или удалить ";
		public static string RepAddRemoveText = "Удалить отчёт";
		public static string RepAddToManyData = "Слишком много страниц отчёта ";

		/// <summary>
		/// Print and export texts; the Excel question and caption belong to exporting report pages.
		/// </summary>
		public static string PrintDateText = "Дата печати";
		public static string PrintGraphText = "Печать графика";
		public static string PrintPensText = "Печать списка перьев";
		public static string PrintLinesText = "Печать списка линеек";
		public static string PrintEventsText = "Печать списка событий";
		public static string PrintRepsText = "Печать списка отчётов";
		public static string PrintRepsPageText = "Печать страницы отчёта";
		public static string PenPrintNameLabel = "Перья";
		public static string LinPrintNameLabel = "Линейки";
		public static string EventPrintNameLabel = "События";
		public static string RepNameLabel = "Отчёты";
		public static string RepPrintNameLabel = "Отчёт";
		public static string ExcelRepExportText = "Экспортировать страницы отчёта в файл MS Excel?";
		public static string ExcelRepExportCaption = "Экспорт отчёта";

		/// <summary>
		/// Names of the special event kinds shown in the value grid: power on, recording on/off,
		/// ADC error, sensor break and lost link.
		/// </summary>
		public static string ValGridPowerOnLabel = "Включение питания";
		public static string ValGridRegOnOffLabel = "Вкл / Выкл регистрации";
		public static string ValGridErrorALLabel = "Ошибка АЦП";
		public static string ValGridErrorCutLabel = "Обрыв датчика";
		public static string ValGridErrorConnectLabel = "Нет связи";

		/// <summary>
		/// For the grid, perforation, date, time and setpoint toggles, the ...0 field holds the
		/// turn-off wording and the ...1 field the turn-on wording.
		/// </summary>
		public static string GridVisLabel0 = "Выключить сетку";
		public static string GridVisLabel1 = "Включить сетку";
		public static string PerfVisLabel0 = "Выключить перфорацию";
		public static string PerfVisLabel1 = "Включить перфорацию";
		public static string DateVisLabel0 = "Выключить отображение даты";
		public static string DateVisLabel1 = "Включить отображение даты";
		public static string TimeVisLabel0 = "Выключить отображение времени";
		public static string TimeVisLabel1 = "Включить отображение времени";
		public static string UstVisLabel0 = "Выключить отображение уставок";
		public static string UstVisLabel1 = "Включить отображение уставок";
		/// <summary>
		/// The two scale texts name the common and individual scale modes instead of on/off
		/// wording.
		/// </summary>
		public static string ScaleVisLabel0 = "Общий масштаб";
		public static string ScaleVisLabel1 = "Индивидуальный масштаб";
		public static string GoToTimeLabel = "Перейти к времени";
		public static string ZoomAllLabel = "Показать все";
		#endregion
	}

	/// <summary>
	/// Holds only the Graphtype enum, whose members get the default values 0, 1 and 2 in
	/// declaration order.
	/// </summary>
	public class Deviation_Enums
	{
		/// <summary>вид линейного графика (ScreenClass.GraphicClass.GraphType)</summary>
		public enum Graphtype { Line, Bar, Point }
	}
}
