namespace Chart
{
	/// <summary>
	/// режимы мыши диаграммной бумаги для GraphikForm.SetMouseState
	/// </summary>
	public static class graphmouse
	{
		public const byte None = 0;		// обычный курсор
		public const byte Moveup = 1;	// сужение диапазона (zoom+)
		public const byte Movedown = 2;	// расширение диапазона (zoom-)
	}
}
