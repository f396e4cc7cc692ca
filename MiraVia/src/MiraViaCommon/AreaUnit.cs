using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MiraViaCommon
{
    /// <summary>
    /// An area amount with its unit. ToSqMeter is the size of one unit in square meters, so Value *
    /// ToSqMeter is the amount in square meters. No COM class interface is generated for this type.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
        public class AreaUnit
    {
        public AreaUnit()
        {
        }

        public AreaUnit(AreaUnit src)
        {
            _name = src.Name;
            _nameSingular = src.NameSingular;
            _toSqMeter = src.ToSqMeter;
            _value = src.Value;
        }

        /// <summary>
        /// The singular name is the plural minus its last character, so "Acres" gives "Acre". An
        /// empty name throws. Plurals that are not one extra letter need the four-argument
        /// constructor.
        /// </summary>
        public AreaUnit(string name, double toSqMeter, double value)
        {
            _name = name;
            _nameSingular = name.Substring(0, name.Length - 1);
            _toSqMeter = toSqMeter;
            _value = value;
        }

        public AreaUnit(string name, string nameSingular,
            double toSqMeter, double value)
        {
            _name = name;
            _nameSingular = nameSingular;
            _toSqMeter = toSqMeter;
            _value = value;
        }

        public AreaUnit Clone()
        {
            AreaUnit dest = new AreaUnit();
            dest._name = _name;
            dest._nameSingular = _nameSingular;
            dest._toSqMeter = _toSqMeter;
            dest._value = _value;
            return dest;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string NameSingular
        {
            get { return _nameSingular; }
            set { _nameSingular = value; }
        }

        public double ToSqMeter
        {
            get { return _toSqMeter; }
            set { _toSqMeter = value; }
        }

        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Keeps the same quantity but expresses it in newUnit; newUnit's own Value is ignored. For
        /// example, 1 Acre to Sq. Feet is 1 * 4046.85642 / 0.09290304, about 43560.
        /// </summary>
        public AreaUnit ConvertTo(AreaUnit newUnit)
        {
            AreaUnit dest = newUnit.Clone();
            dest._name = newUnit.Name;
            dest._nameSingular = newUnit.NameSingular;
            dest._value = Value * ToSqMeter / newUnit.ToSqMeter;
            dest._toSqMeter = newUnit.ToSqMeter;
            return dest;
        }

        public AreaUnit ConvertTo(string newUnitName)
        {
            AreaUnit newUnit = GetAreaUnitByName(newUnitName);
            if (newUnit == null)
                return null;
            return ConvertTo(newUnit);
        }

        /// <summary>
        /// The singular name is used only when Value is exactly 1.0, so a rounded 0.9999999 still
        /// reads as plural.
        /// </summary>
        public override string ToString()
        {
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
        /// to an AreaUnit object.
        /// </summary>
        /// <param name="str">String representing the area and unit.</param>
        public static AreaUnit Parse(string str)
        {
            AreaUnit u = null;
            string[] parts = str.Split(new char[] { ' ' },
                StringSplitOptions.RemoveEmptyEntries);
            // Runs of spaces count as one separator. Anything other than exactly two tokens gives
            // null.
            if (parts.Length != 2) // only area and units
                return null;
            
            return u;
        }

        /// <summary>
        /// Returns a list of defined units for this AreaUnit instance.
        /// Note that any unit in the list may be queried for the Area or
        /// converter.
        /// </summary>
        static public List<AreaUnit> GetDefinedUnits()
        {
            // List order is the order shown in pick lists. Every entry has a Value of 0. Sq. Rods
            // and Sq. Poles share one factor, so converting between them leaves the number
            // unchanged.
            List<AreaUnit> defaultUnits = new List<AreaUnit>();
            defaultUnits.Add(new AreaUnit("Sq. Meters", "Sq. Meter", 1.0, 0.0));
            defaultUnits.Add(new AreaUnit("Sq. Feet", "Sq. Foot", 0.09290304, 0.0));
            defaultUnits.Add(new AreaUnit("Sq. Miles", "Sq. Mile", 2589988.110336, 0.0));
            defaultUnits.Add(new AreaUnit("Sq. Yards", "Sq. Yard", 0.83612736, 0.0));
            defaultUnits.Add(new AreaUnit("Sq. Links", "Sq. Link", 0.040468564224, 0.0));
            defaultUnits.Add(new AreaUnit("Sq. Rods", "Sq. Rod", 25.292852640000003, 0.0));
            defaultUnits.Add(new AreaUnit("Sq. Poles", "Sq. Pole", 25.292852640000003, 0.0));
            defaultUnits.Add(new AreaUnit("Sq. Chains", "Sq. Chain", 404.68564224000005, 0.0));
            defaultUnits.Add(new AreaUnit("Sq. Furlongs", "Sq. Furlong", 40468.564224, 0.0));
            defaultUnits.Add(new AreaUnit("Sq. Varas", "Sq. Vara", 0.716844445008889, 0.0));
            defaultUnits.Add(new AreaUnit("Sq. Arpents", "Sq. Arpent", 3442.638276, 0.0));
            defaultUnits.Add(new AreaUnit("Sq. Kilometers", "Sq. Kilometer", 1000000.0, 0.0));
            defaultUnits.Add(new AreaUnit("Sq. Inches", "Sq. Inch", 0.00064516, 0.0));
            defaultUnits.Add(new AreaUnit("Acres", "Acre", 4046.856420, 0.0));
            defaultUnits.Add(new AreaUnit("Labors", "Labor", 716850.0, 0.0));
            return defaultUnits;
        }

        /// <summary>
        /// Built once, when the type is first used. FillControl reads this shared list.
        /// </summary>
        static private List<AreaUnit> units = GetDefinedUnits();

        /// <summary>
        /// This method does a case insensitive search for a named unit
        /// to get the converter for that unit.
        /// </summary>
        /// <param name="name">Case insensitive name of unit.</param>
        /// <returns>Returns the converter for the named unit.
        /// Null if not found.</returns>
        static public AreaUnit GetAreaUnitByName(string name)
        {
            // Matches either the plural or the singular name, ignoring case, so "acre" finds
            // Acres. A null name throws.
            name = name.ToUpper();
            // Each call builds a fresh list, so the unit returned is never shared with other
            // callers.
            List<AreaUnit> units = GetDefinedUnits();
            foreach (AreaUnit unit in units)
            {
                if (unit.Name.ToUpper() == name ||
                    unit.NameSingular.ToUpper() == name)
                {
                    return unit;
                }
            }

            return null;
        }

        /// <summary>
        /// Takes the complete AreaUnit list and fills a
        /// dropdown combo's items with unit names. This routine
        /// then searches the combo for the "defaultUnit" name and
        /// if found, selects that item.
        /// </summary>
        /// <param name="combo">The combo to fill with units.</param>
        /// <param name="defaultUnit">The default unit to select if found.</param>
        static public void FillControl(
            ComboBox combo, string defaultUnit)
        {
            combo.Items.Clear();
            foreach (AreaUnit unit in AreaUnit.units)
                combo.Items.Add(unit.Name);

            // If defaultUnit is not an exact, case-sensitive item name, the first unit is selected
            // instead.
            int index = combo.Items.IndexOf(defaultUnit);
            if( index != -1 )
                combo.SelectedIndex = index;
            else
                combo.SelectedIndex = 0;
        }

        private double _value = 0.0;
        private string _name = "Sq. Meters";
        private string _nameSingular = "Sq. Meter";
        private double _toSqMeter = 1.0;
    }
}
