using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MiraViaCommon {
	/// <summary>
	/// A length with its unit. ToMeter is the size of one unit in meters, so Value * ToMeter is the
	/// length in meters.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class LinearUnit {
		public LinearUnit() {
		}

		public LinearUnit(LinearUnit src) {
			_name = src.Name;
			_nameSingular = src.NameSingular;
			_toMeter = src.ToMeter;
			_value = src.Value;
		}

		/// <summary>
		/// The singular is the name minus its last character, so "Chains" gives "Chain". An empty
		/// name throws.
		/// </summary>
		public LinearUnit(string name, double toMeter, double value) {
			_name = name;
			_nameSingular = name.Substring(0, name.Length - 1);
			_toMeter = toMeter;
			_value = value;
		}

		public LinearUnit(string name, string nameSingular,
			double toMeter, double value) {
			_name = name;
			_nameSingular = nameSingular;
			_toMeter = toMeter;
			_value = value;
		}

		public LinearUnit Clone() {
			LinearUnit dest = 
				new LinearUnit();
			dest._name = _name;
			dest._nameSingular = _nameSingular;
			dest._toMeter = _toMeter;
			dest._value = _value;
			return dest;
		}

		public string Name {
			get { return _name; }
			set { _name = value; }
		}

		public string NameSingular {
			get { return _nameSingular; }
			set { _nameSingular = value; }
		}

		public double ToMeter {
			get { return _toMeter; }
			set { _toMeter = value; }
		}

		public double Value {
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>
		/// The result keeps this instance's unit, and b is converted to it first. For example, 1
		/// Foot plus 12 Inches is 1 + 12 * 0.0254 / 0.3048, which is 2 Feet up to rounding.
		/// </summary>
		public LinearUnit Add(LinearUnit b) {
			LinearUnit sum = Clone();
			LinearUnit converted = b.Clone();
			converted = converted.ConvertTo(sum);
			sum.Value += converted.Value;
			return sum;
		}

		/// <summary>
		/// newUnit's Value is ignored. 1 Chain to Feet is 1 * 20.1168 / 0.3048 = 66.
		/// </summary>
		public LinearUnit ConvertTo(LinearUnit newUnit) {
			LinearUnit dest = newUnit.Clone();
			dest._name = newUnit.Name;
			dest._nameSingular = newUnit.NameSingular;
			dest._value = Value * ToMeter / newUnit.ToMeter;
			dest._toMeter = newUnit.ToMeter;
			return dest;
		}

		public LinearUnit ConvertTo(string newUnitName) {
			LinearUnit newUnit = GetLinearUnitByName(newUnitName);
			if (newUnit == null)
				return null;
			return ConvertTo(newUnit);
		}

		/// <summary>
		/// The singular name is used only when Value is exactly 1.0.
		/// </summary>
		public override string ToString() {
			string str = _value.ToString() + " ";
			if (Value == 1.0)
				str += _nameSingular;
			else
				str += _name;
			return str;
		}

		/// <summary>
		/// Takes a string in the form of 'n.n M' where n.n is a double
		/// precision number and M is a unit of measurement, convertible
		/// to a LinearUnit object.
		/// </summary>
		/// <param name="str">String representing the length and unit.</param>
		public static LinearUnit Parse(string str) {
			LinearUnit u = null;
			string[] parts = str.Split(new char[] { ' ' },
				StringSplitOptions.RemoveEmptyEntries);
			// Runs of spaces count as one separator. Anything but exactly two tokens gives null.
			if (parts.Length != 2) // only length and units
				return null;

			return u;
		}

		/// <summary>
		/// Returns a list of defined units for this LinearUnit instance.
		/// Note that any unit in the list may be queried for the Length or 
		/// converter.
		/// </summary>
		static public List<LinearUnit> GetDefinedUnits() {
			// This is the pick-list order, and FillControl falls back to the first entry, Meters.
			// Rods and Poles share one factor.
			List<LinearUnit> defaultUnits = new List<LinearUnit>();
			defaultUnits.Add(new LinearUnit("Meters", "Meter", 1.0, 0.0));
			defaultUnits.Add(new LinearUnit("Feet", "Foot", 0.3048, 0.0));
			defaultUnits.Add(new LinearUnit("Miles", "Mile", 1609.344, 0.0));
			defaultUnits.Add(new LinearUnit("Yards", "Yard", 0.9144, 0.0));
			defaultUnits.Add(new LinearUnit("Links", "Link", 0.201168, 0.0));
			defaultUnits.Add(new LinearUnit("Rods", "Rod", 5.0292, 0.0));
			defaultUnits.Add(new LinearUnit("Poles", "Pole", 5.0292, 0.0));
			defaultUnits.Add(new LinearUnit("Chains", "Chain", 20.1168, 0.0));
			defaultUnits.Add(new LinearUnit("Furlongs", "Furlong", 201.168, 0.0));
			defaultUnits.Add(new LinearUnit("Varas", "Vara", 0.846666667, 0.0));
			defaultUnits.Add(new LinearUnit("Arpents", "Arpent", 58.674, 0.0));
			defaultUnits.Add(new LinearUnit("Kilometers", "Kilometer", 1000.0, 0.0));
			defaultUnits.Add(new LinearUnit("Inches", "Inch", 0.0254, 0.0));
			defaultUnits.Add(new LinearUnit("Leagues", "League", 5556.0, 0.0));
			return defaultUnits;
		}

		static private List<LinearUnit> units = GetDefinedUnits();

		/// <summary>
		/// This method does a case insensitive search for a named unit
		/// to get the converter for that unit.
		/// </summary>
		/// <param name="name">Case insensitive name of unit.</param>
		/// <returns>Returns the converter for the named unit.
		/// Null if not found.</returns>
		static public LinearUnit GetLinearUnitByName(string name) {
			// Matches plural or singular names, ignoring case. A null name throws. Each call
			// builds a fresh list, so the unit returned is not shared.
			name = name.ToUpper();
			List<LinearUnit> units = GetDefinedUnits();
			foreach (LinearUnit unit in units) {
				if (unit.Name.ToUpper() == name ||
					unit.NameSingular.ToUpper() == name) {
					return unit;
				}
			}

			return null;
		}

		/// <summary>
		/// Takes the complete LinearUnit list and fills a
		/// dropdown combo's items with unit names. This routine
		/// then searches the combo for the "defaultUnit" name and
		/// if found, selects that item.
		/// </summary>
		/// <param name="combo">The combo to fill with units.</param>
		/// <param name="defaultUnit">The default unit to select if found.</param>
		static public void FillControl(
			ComboBox combo, string defaultUnit) {
			combo.Items.Clear();
			foreach (LinearUnit lu in LinearUnit.units)
				combo.Items.Add(lu.Name);

			// Falls back to the first unit when defaultUnit is not an exact, case-sensitive item.
			int index = combo.Items.IndexOf(defaultUnit);
			if (index != -1)
				combo.SelectedIndex = index;
			else
				combo.SelectedIndex = 0;
		}

		private double _value = 0.0;
		private string _name = "Meters";
		private string _nameSingular = "Meter";
		private double _toMeter = 1.0;
	}
}
