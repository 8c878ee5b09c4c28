/*
 * Android input filter that accepts an edit only when the field's existing text followed by the
 * typed characters parses as an int inside an inclusive range. Returning null keeps the edit, and
 * an empty string drops it.
 */
using System;
using Android.Text;
using Java.Lang;

namespace PorterTracking.Android.InputFilters
{
	public class InputFilterMinMax : Java.Lang.Object, IInputFilter
	{
		private int _min, _max;

		public InputFilterMinMax(int min, int max)
		{
			this._min = min;
			this._max = max;
		}

		public InputFilterMinMax(string min, string max)
		{
			this._min = Int32.Parse(min);
			this._max = Int32.Parse(max);
		}

		public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
		{
			try
			{
				// E.g. min 1, max 12, field "1", typing "5": this gives 15, which is out of range,
				// so the keystroke is dropped.
				int input = Int32.Parse(dest.ToString() + source.ToString());
				if (IsInRange(_min, _max, input))
					return null;
			}
			catch (System.FormatException) { }
			catch (System.OverflowException) { }
			// An empty result drops input that is out of range or not a number.
			return new Java.Lang.String(string.Empty);
		}

		private bool IsInRange(int a, int b, int c)
		{
			// Bounds may come in either order, so (12, 1) accepts 1 through 12.
			return b > a ? c >= a && c <= b : c >= b && c <= a;
		}
	}
}
