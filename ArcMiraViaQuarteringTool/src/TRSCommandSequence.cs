/*
 * Holds a township, range and section call as a list of space-separated tokens that First and Next
 * walk through. Parse stores the tokens in reverse, so the last token typed is visited first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ServiceModel;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Editor;


namespace ArcMiraViaTools
{   
    internal class TRSCommand
    {
        public string Text { get { return _text; } set { _text = value; } }
        private string _text = "";
    }

    internal class TRSCommandSequence
    {
        private int _nCurrent = 0;
        private List<TRSCommand> _commands = new List<TRSCommand>();

        public TRSCommandSequence() { }
        public TRSCommandSequence(string sText) { Parse(sText); }

        /// <summary>
        /// Valid only after First or Next has returned true; on an empty list or past the end, the
        /// indexer throws.
        /// </summary>
        public TRSCommand Command { get { return _commands[_nCurrent]; } }
        public int Count { get { return _commands.Count; } }
        
        public bool Parse(string sText)
        {
            //Ex: "T30N""R13W""S06SW""Q320N"

            _commands.Clear();
            // Example: T30N R13W S06SW is stored as S06SW, R13W, T30N. Repeated spaces yield no
            // empty tokens, and a null sText throws.
            string[] commands = sText.Split(new string[] { " " },  StringSplitOptions.RemoveEmptyEntries);
            for (int i = commands.Length - 1; i >= 0; i--)
            {
                TRSCommand TRSCommand = new TRSCommand();
                TRSCommand.Text = commands[i];
                _commands.Add(TRSCommand);
            }
            return true;

        }
        public bool First() { _nCurrent = 0; return _commands.Count > 0; }
        public bool Next() { _nCurrent += 1; return _nCurrent < _commands.Count; }
    }

}
