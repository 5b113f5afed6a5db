using ImagesLibrary;
using System.Drawing;

namespace IndyConfig_v4
{
	/// <summary>
	/// Класс, реализующий работу иконочного меню
	/// </summary>
	internal class MenuIcons
	{
		/// <summary>
		/// Both arrays come from one ImagesLib, so the same index names the same icon in both.
		/// GetIconNumber relies on this.
		/// </summary>
		private static Image[] MenuIconsDirect;
		private static Image[] MenuIconsInverse;
		static MenuIcons()
		{
            ImagesLib ilib = new ImagesLib();
            MenuIconsDirect = ilib.DirectIcons;
            MenuIconsInverse = ilib.InverseIcons;
		}

		/// <summary>
		/// Количество иконок
		/// </summary>
		public static int Length
		{
			// Taken from the direct array only, and the inverse array is assumed to have the same
			// length.
			get { return MenuIconsDirect.Length; }
		}

		/// <summary>
		/// Получить иконку прямого написания
		/// </summary>
		/// <param name="num">Номер иконки</param>
		/// <returns></returns>
		public static Image GetDirectIcon(int num)
		{ 
			// Only the upper bound is checked, so a negative number throws
			// IndexOutOfRangeException.
			if (num >= MenuIconsDirect.Length) return null;
			return MenuIconsDirect[num]; 
		}

		/// <summary>
		/// Получить иконку обратного написания
		/// </summary>
		/// <param name="num">Номер иконки</param>
		/// <returns></returns>
		public static Image GetInverseIcon(int num)
		{
			if (num >= MenuIconsInverse.Length) return null;
			return MenuIconsInverse[num];
		}

		/// <summary>
		/// Получить иконку архива.
		/// </summary>
		/// <param name="direct">Запрашиваем прямое или обратное начертание</param>
		/// <returns></returns>
		public static Image GetArchiveIcon(bool direct = true)
		{
			// Index 0 is the archive icon, 1 the service icon and 2 the clock icon, in both
			// arrays.
			if (!direct) return GetInverseIcon(0);
			return GetDirectIcon(0);
		}

		/// <summary>
		/// Получить иконку сервисного доступа.
		/// </summary>
		/// <param name="direct">Запрашиваем прямое или обратное начертание</param>
		/// <returns></returns>
		public static Image GetServiceIcon(bool direct = true)
		{
			if (!direct) return GetInverseIcon(1);
			return GetDirectIcon(1);
		}

		/// <summary>
		/// Получить иконку часы.
		/// </summary>
		/// <param name="direct">Запрашиваем прямое или обратное начертание</param>
		/// <returns></returns>
		public static Image GetClockIcon(bool direct = true)
		{
			if (!direct) return GetInverseIcon(2);
			return GetDirectIcon(2);
		}

		/// <summary>
		/// Получить номер иконки (в обоих массивах одинаковый)
		/// </summary>
		/// <param name="img"></param>
		/// <returns></returns>
		public static int GetIconNumber(Image img)
		{
			// Compares references, so only an instance taken from the direct array matches.
			// Inverse icons and copies return -1.
			for (int i = 0; i < MenuIconsDirect.Length; i++)
				if (MenuIconsDirect[i] == img)
					return i;

			return -1;
		}
	}
}
