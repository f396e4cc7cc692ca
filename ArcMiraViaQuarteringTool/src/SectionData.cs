/*
 * Recognises which of several section polygon schemas a feature class follows, by its shape type
 * and required field names, and looks up one section feature in it by township, range and section
 * or by Texas survey keys. GetSectionLayerType picks the schema, and GetSection routes the lookup
 * to the matching per-schema query. Each query builds an attribute where clause, runs a
 * non-recycling search and returns the first feature, or null on no match or any exception.
 * GetSection resets the shared static ErrorDescription and Duplicates before each lookup, and only
 * the Texas OTLS path sets them. CalculateSectionPoint and CalculateSectionAliquot derive geometry
 * inside a found section through QuarteringTool.
 */
using ESRI.ArcGIS.Geodatabase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ArcMiraViaTools
{
    internal static class SectionData
    {

        #region Helper functions
        /// <summary>
        /// Field names are upper-cased before comparison, so matching ignores letter case and extra
        /// fields are allowed; a null or non-polygon class never matches. The other detectors
        /// follow the same steps with different field sets.
        /// </summary>
        public static bool IsWhiteStarSectionLayer(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer)
        {
            if (shpLayer == null) { return false; }
            if (shpLayer.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon) { return false; }
            List<string> layerNames = new List<string>();
            for (int i = 0; i < shpLayer.Fields.FieldCount; i++)
            {
                layerNames.Add(shpLayer.Fields.get_Field(i).Name.ToUpper());
            }

            List<string> reqFields = new List<string>();
            reqFields.Add("MERIDIAN");
            reqFields.Add("TOWNSHIP");
            reqFields.Add("TOWNS_DIR");
            reqFields.Add("RANGE");
            reqFields.Add("RANGE_DIR");
            reqFields.Add("SECTION");

            foreach (string str in reqFields)
            {
                if (!layerNames.Contains(str.ToUpper())) { return false; }
            }
            return true;
        }

        /// <summary>
        /// The required names are written in lowercase but upper-cased before lookup, so LNDKEY and
        /// SECTIONKEY match in any case.
        /// </summary>
        public static bool IsBLMSectionLayer(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer)
        {
            if (shpLayer == null) { return false; }
            if (shpLayer.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon) { return false; }
            List<string> layerNames = new List<string>();
            for (int i = 0; i < shpLayer.Fields.FieldCount; i++)
            {
                layerNames.Add(shpLayer.Fields.get_Field(i).Name.ToUpper());
            }

            List<string> reqFields = new List<string>();
            reqFields.Add("lndkey");
            reqFields.Add("sectionkey");

            foreach (string str in reqFields)
            {
                if (!layerNames.Contains(str.ToUpper())) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Needs PLSSID and FRSTDIVNO.
        /// </summary>
        public static bool IsFGDCSectionLayer(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer)
        {
            if (shpLayer == null) { return false; }
            if (shpLayer.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon) { return false; }
            List<string> layerNames = new List<string>();
            for (int i = 0; i < shpLayer.Fields.FieldCount; i++)
            {
                layerNames.Add(shpLayer.Fields.get_Field(i).Name.ToUpper());
            }

            List<string> reqFields = new List<string>();
            reqFields.Add("plssid");
            reqFields.Add("frstdivno");

            foreach (string str in reqFields)
            {
                if (!layerNames.Contains(str.ToUpper())) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Tobin uses TWP/TDIR, RNG/RDIR and SECT. A layer carrying both this set and the WhiteStar
        /// set is classed WhiteStar, because that check runs first.
        /// </summary>
        public static bool IsTobinSectionLayer(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer)
        {
            if (shpLayer == null) { return false; }
            if (shpLayer.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon) { return false; }
            List<string> layerNames = new List<string>();
            for (int i = 0; i < shpLayer.Fields.FieldCount; i++)
            {
                layerNames.Add(shpLayer.Fields.get_Field(i).Name.ToUpper());
            }

            List<string> reqFields = new List<string>();
            reqFields.Add("MERIDIAN");
            reqFields.Add("TWP");
            reqFields.Add("TDIR");
            reqFields.Add("RNG");
            reqFields.Add("RDIR");
            reqFields.Add("SECT");

            foreach (string str in reqFields)
            {
                if (!layerNames.Contains(str.ToUpper())) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Only ANUM is required, which makes this the loosest of the tests.
        /// </summary>
        public static bool IsTexasSectionLayer(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer)
        {
            if (shpLayer == null) { return false; }
            if (shpLayer.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon) { return false; }
            List<string> layerNames = new List<string>();
            for (int i = 0; i < shpLayer.Fields.FieldCount; i++)
            {
                layerNames.Add(shpLayer.Fields.get_Field(i).Name.ToUpper());
            }

            List<string> reqFields = new List<string>();
            reqFields.Add("ANUM");
            foreach (string str in reqFields)
            {
                if (!layerNames.Contains(str.ToUpper())) { return false; }
            }
            return true;
        }

        public static bool IsTexasTobinSectionLayer(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer)
        {
            if (shpLayer == null) { return false; }
            if (shpLayer.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon) { return false; }
            List<string> layerNames = new List<string>();
            for (int i = 0; i < shpLayer.Fields.FieldCount; i++)
            {
                layerNames.Add(shpLayer.Fields.get_Field(i).Name.ToUpper());
            }

            List<string> reqFields = new List<string>();
            reqFields.Add("SURVEY");
            reqFields.Add("SECT");
            reqFields.Add("BLK");

            foreach (string str in reqFields)
            {
                if (!layerNames.Contains(str.ToUpper())) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Differs from the TexasTobin test only by requiring CC instead of SURVEY.
        /// </summary>
        public static bool IsTexasOTLSSectionLayer(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer)
        {
            if (shpLayer == null) { return false; }
            if (shpLayer.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon) { return false; }
            List<string> layerNames = new List<string>();

            for (int i = 0; i < shpLayer.Fields.FieldCount; i++)
            {
                layerNames.Add(shpLayer.Fields.get_Field(i).Name.ToUpper());
            }

            List<string> reqFields = new List<string>();
            reqFields.Add("CC");
            reqFields.Add("SECT");
            reqFields.Add("BLK");

            foreach (string str in reqFields)
            {
                if (!layerNames.Contains(str.ToUpper())) { return false; }
            }
            return true;
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins, so reordering changes how
        /// layers with overlapping fields are classed. Any polygon layer with ANUM becomes Texas
        /// even if it also has SURVEY, SECT and BLK. A layer with SURVEY, SECT, BLK and CC becomes
        /// TexasTobin, never Texas_OTLS. MiraVia is never returned here.
        /// </summary>
        public static SectionDataTypeEnum GetSectionLayerType(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer)
        {
            if (SectionData.IsWhiteStarSectionLayer(shpLayer))
            { return SectionDataTypeEnum.WhiteStar; }
            else if (SectionData.IsBLMSectionLayer(shpLayer))
            { return SectionDataTypeEnum.BLM; }
            else if (SectionData.IsFGDCSectionLayer(shpLayer))
            { return SectionDataTypeEnum.FGDC; }
            else if (SectionData.IsTobinSectionLayer(shpLayer))
            { return SectionDataTypeEnum.Tobin; }
            else if (SectionData.IsTexasSectionLayer(shpLayer))
            { return SectionDataTypeEnum.Texas; }
            else if (SectionData.IsTexasTobinSectionLayer(shpLayer))
            { return SectionDataTypeEnum.TexasTobin; }
            else if (SectionData.IsTexasOTLSSectionLayer(shpLayer))
            { return SectionDataTypeEnum.Texas_OTLS; }
            // Reached for null classes, non-polygon classes and polygon classes that match none of
            // the field sets.
            return SectionDataTypeEnum.Unknown;
        }
        #endregion


        #region GetSection
        /// <summary>
        /// MiraVia and Unknown have no case in GetSection and always yield null there.
        /// </summary>
        public enum SectionDataTypeEnum { WhiteStar, BLM, FGDC, Tobin, Texas, TexasTobin, Texas_OTLS, MiraVia, Unknown };

        /// <summary>
        /// Texas reads only ssec. TexasTobin takes smeridian as survey, ssec as section and stwn as
        /// block. Texas_OTLS takes smeridian as CC, ssec as section, stwn as block and srng as the
        /// survey name. Callers must put Texas keys into these township and range slots.
        /// </summary>
        public static ESRI.ArcGIS.Geodatabase.IFeature GetSection(
            SectionData.SectionDataTypeEnum dataFormat,
            ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer, 
            string smeridian, 
            string stwn, string stwndir, 
            string srng, string srngdir, 
            string ssec)
        {
            // Cleared on every call, so a caller that gets null reads only this lookup's error and
            // duplicate list. They are static, so interleaved lookups share them.
            SectionData.ErrorDescription = "";
            SectionData.Duplicates = null;

            switch (dataFormat)
            {
                case SectionDataTypeEnum.BLM:
                    return GetSection_BLM(shpLayer, smeridian, stwn, stwndir, srng, srngdir, ssec);
                case SectionDataTypeEnum.FGDC:
                    return GetSection_FGDC(shpLayer, smeridian, stwn, stwndir, srng, srngdir, ssec);
                case SectionDataTypeEnum.Tobin:
                    return GetSection_Tobin(shpLayer, smeridian, stwn, stwndir, srng, srngdir, ssec);
                case SectionDataTypeEnum.WhiteStar:
                    return GetSection_WhiteStar(shpLayer, smeridian, stwn, stwndir, srng, srngdir, ssec);
                case SectionDataTypeEnum.Texas:
                   return GetSection_Texas(shpLayer, ssec);
                case SectionDataTypeEnum.TexasTobin:
                    return GetSection_TexasTobin(shpLayer, smeridian,  ssec,  stwn);
                case SectionDataTypeEnum.Texas_OTLS:
                    return GetSection_TexasOTLS(shpLayer, smeridian, ssec, stwn , srng);
            }
            return null;
        }

        /// <summary>
        /// Search for BLM section by LNDKEY and SECTIONKEY.
        /// 1. Use LIKE and '%' wildcard.
        /// 2. Use 0 to pad strings
        /// 3. Example: LNDKEY LIKE '%03T0010N0010W' AND SECTIONKEY = '018'
        /// </summary>
        /// <param name="shpLayer"></param>
        /// <param name="smeridian"></param>
        /// <param name="stwn"></param>
        /// <param name="stwndir"></param>
        /// <param name="srng"></param>
        /// <param name="srngdir"></param>
        /// <param name="ssec"></param>
        /// <returns></returns>
        public static ESRI.ArcGIS.Geodatabase.IFeature GetSection_BLM(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer, string smeridian,string stwn, string stwndir, string srng, string srngdir, string ssec)
        {
            // Any exception, such as a null argument reaching PadWithLeadingZero, ends in the null
            // return below.
            try
            {
                smeridian = EscapeQuotes(smeridian);
                stwn = EscapeQuotes(stwn);
                stwndir = EscapeQuotes(stwndir);
                srng = EscapeQuotes(srng);
                srngdir = EscapeQuotes(srngdir);
                ssec = EscapeQuotes(ssec);

                ESRI.ArcGIS.Geodatabase.IQueryFilter queryFilter = new ESRI.ArcGIS.Geodatabase.QueryFilterClass();
                // Township and range are each followed by a literal 0 before their direction
                // letter. Example: meridian 21, township 12 S, range 105 E, section 7 gives LNDKEY
                // LIKE '%21T0120S1050E' AND SECTIONKEY = '007'. Values longer than the pad width
                // are kept whole.
                queryFilter.WhereClause = "LNDKEY LIKE '%" + PadWithLeadingZero(smeridian, 2) +
                    "T" + PadWithLeadingZero(stwn, 3) + "0" + stwndir + PadWithLeadingZero(srng, 3) + "0" + srngdir + "'";
                queryFilter.WhereClause += " AND SECTIONKEY = '" + PadWithLeadingZero(ssec, 3) + "'";

                // Recycling is off, so the returned feature stays usable after the cursor is
                // released below.
                ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor = shpLayer.Search(queryFilter, false);
                ESRI.ArcGIS.Geodatabase.IFeature ifeature = null;
                ifeature = featureCursor.NextFeature();
                if (System.Runtime.InteropServices.Marshal.IsComObject(featureCursor))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(featureCursor);
                if (ifeature != null) 
                { return ifeature; }

                // Repeats the same query with * in place of %, and runs only when the first search
                // found nothing.
                ESRI.ArcGIS.Geodatabase.IQueryFilter queryFilter2 = new ESRI.ArcGIS.Geodatabase.QueryFilterClass();
                queryFilter2.WhereClause = "LNDKEY LIKE '*" + PadWithLeadingZero(smeridian, 2) +
                    "T" + PadWithLeadingZero(stwn, 3) + "0" + stwndir + PadWithLeadingZero(srng, 3) + "0" + srngdir + "'";
                queryFilter2.WhereClause += " AND SECTIONKEY = '" + PadWithLeadingZero(ssec, 3) + "'";

                ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor2 = shpLayer.Search(queryFilter2, false);
                ESRI.ArcGIS.Geodatabase.IFeature ifeature2 = null;
                ifeature2 = featureCursor2.NextFeature();
                if (System.Runtime.InteropServices.Marshal.IsComObject(featureCursor2))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(featureCursor2);
                if (ifeature2 != null) 
                { return ifeature2; }

            }
            catch (System.Exception)
            {
            }
            return null;
        }

        public static ESRI.ArcGIS.Geodatabase.IFeature GetSection_FGDC(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer, string smeridian, string stwn, string stwndir, string srng, string srngdir, string ssec)
        {
            try
            {
                smeridian = EscapeQuotes(smeridian);
                stwn = EscapeQuotes(stwn);
                stwndir = EscapeQuotes(stwndir);
                srng = EscapeQuotes(srng);
                srngdir = EscapeQuotes(srngdir);

                ESRI.ArcGIS.Geodatabase.IQueryFilter queryFilter = new ESRI.ArcGIS.Geodatabase.QueryFilterClass();
                // Parsing forces a number and strips leading zeros, which the pad then restores:
                // section 06 becomes 6 and goes back to 06. A non-numeric section throws and
                // yields null. The parse uses the current culture.
                double dSec = double.Parse(ssec);
                // Trace for meridian 6, township 30 N, range 13 W, section 6: PLSSID LIKE
                // '%060300N0130W0%' AND FRSTDIVNO = '06'. Unlike BLM, there is no T before the
                // township, and the pattern ends with 0 and a wildcard.
                queryFilter.WhereClause = "PLSSID LIKE '%" + PadWithLeadingZero(smeridian, 2) + PadWithLeadingZero(stwn, 3) + "0" + stwndir +PadWithLeadingZero(srng, 3) + "0" + srngdir + "0%'";
                queryFilter.WhereClause += " AND FRSTDIVNO = '" + PadWithLeadingZero(dSec.ToString(), 2) + "'";

                ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor = shpLayer.Search(queryFilter, false);
                ESRI.ArcGIS.Geodatabase.IFeature ifeature = null;
                ifeature = featureCursor.NextFeature();
                if (ifeature != null) { return ifeature; }


                // Retry with * as the wildcard, for sources whose LIKE uses *.
                ESRI.ArcGIS.Geodatabase.IQueryFilter queryFilter2 = new ESRI.ArcGIS.Geodatabase.QueryFilterClass();
                double dSec2 = double.Parse(ssec);
                queryFilter2.WhereClause = "PLSSID LIKE '*" + PadWithLeadingZero(smeridian, 2) + PadWithLeadingZero(stwn, 3) + "0" + stwndir + PadWithLeadingZero(srng, 3) + "0" + srngdir + "0*'";
                queryFilter2.WhereClause += " AND FRSTDIVNO = '" + PadWithLeadingZero(dSec2.ToString(), 2) + "'";

                ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor2 = shpLayer.Search(queryFilter2, false);
                ESRI.ArcGIS.Geodatabase.IFeature ifeature2 = null;
                ifeature2 = featureCursor2.NextFeature();
                if (ifeature2 != null) { return ifeature2; }
            }
            catch (System.Exception)
            { }
            return null;
        }

        public static ESRI.ArcGIS.Geodatabase.IFeature GetSection_Tobin(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer, string smeridian, string stwn, string stwndir, string srng, string srngdir, string ssec)
        {
            //Township field maps to 'twp'
            //range field maps to 'rng'
            try
            {
                // Meridian, township and range go into the clause unquoted, so each must parse as
                // an invariant-culture number; null or text returns null without querying.
                if (!IsNumeric(smeridian) || !IsNumeric(stwn) || !IsNumeric(srng)) { return null; }
                stwndir = EscapeQuotes(stwndir);
                srngdir = EscapeQuotes(srngdir);
                ssec = EscapeQuotes(ssec);

                ESRI.ArcGIS.Geodatabase.IQueryFilter queryFilter = new ESRI.ArcGIS.Geodatabase.QueryFilterClass();
                // Example: MERIDIAN = 6 AND TWP = 30 AND TDIR = 'N' AND RNG = 13 AND RDIR = 'W'
                // AND SECT = '06'. SECT is compared as quoted text with no padding, so ssec must
                // match the stored text exactly.
                queryFilter.WhereClause = "MERIDIAN = " + smeridian + " AND TWP = " + stwn + " AND TDIR = '" + stwndir + "'" +
                    " AND RNG = " + srng + " AND RDIR = '" + srngdir + "'" +
                    " AND SECT = '" + ssec + "'";

                ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor = shpLayer.Search(queryFilter, false);
                ESRI.ArcGIS.Geodatabase.IFeature ifeature = null;
                ifeature = featureCursor.NextFeature();
                if (ifeature != null) { return ifeature; }
            }
            catch (System.Exception)
            {
            }
            return null;
        }

   
        public static ESRI.ArcGIS.Geodatabase.IFeature GetSection_WhiteStar(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer, string smeridian, string stwn, string stwndir, string srng, string srngdir, string ssec)
        {
            try
            {
                // All four numbers go in unquoted, so here the section must be numeric too; only
                // the direction letters are quoted and escaped.
                if (!IsNumeric(smeridian) || !IsNumeric(stwn) || !IsNumeric(srng) || !IsNumeric(ssec)) { return null; }
                stwndir = EscapeQuotes(stwndir);
                srngdir = EscapeQuotes(srngdir);

                ESRI.ArcGIS.Geodatabase.IQueryFilter queryFilter = new ESRI.ArcGIS.Geodatabase.QueryFilterClass();
                queryFilter.WhereClause = "MERIDIAN = " + smeridian + " AND TOWNSHIP = " + stwn + " AND TOWNS_DIR = '" + stwndir + "'" +
                    " AND RANGE = " + srng + " AND RANGE_DIR = '" + srngdir + "'" +
                    " AND SECTION = " + ssec;

                ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor = shpLayer.Search(queryFilter, false);
                ESRI.ArcGIS.Geodatabase.IFeature ifeature = null;
                ifeature = featureCursor.NextFeature();
                // Returns the first feature, or null, with no retry using the other wildcard.
                return ifeature;
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        public static ESRI.ArcGIS.Geodatabase.IFeature GetSection_Texas(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer, string ssec)
        {
            //No need to qualify by survey (abstract number).
            try
            {
                ESRI.ArcGIS.Geodatabase.IQueryFilter queryFilter = new ESRI.ArcGIS.Geodatabase.QueryFilterClass();
                // Matches on the abstract number alone, and the first feature with equal ANUM text
                // wins with no duplicate check.
                queryFilter.WhereClause = "ANUM = '" + EscapeQuotes(ssec) + "'";

                ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor = shpLayer.Search(queryFilter, false);
                ESRI.ArcGIS.Geodatabase.IFeature ifeature = null;
                ifeature = featureCursor.NextFeature();
                if (ifeature != null) { return ifeature; }
            }
            catch (System.Exception)
            {
            }
            return null;
        }
        /// <summary>
        /// Set only by GetSection_TexasOTLS and cleared only by GetSection, so direct calls to the
        /// per-format methods leave an earlier value in place.
        /// </summary>
        public static string ErrorDescription { get; set; }
        /// <summary>
        /// Holds the candidates when an OTLS lookup cannot choose one. It stays null when the
        /// too-many-matches limit is hit.
        /// </summary>
        public static ESRI.ArcGIS.Geodatabase.IFeature[] Duplicates { get; set; }


        /// <summary>
        /// Returns a feature only when the clause yields exactly one match or the survey name
        /// singles one out of several; otherwise it returns null and records why.
        /// </summary>
        public static ESRI.ArcGIS.Geodatabase.IFeature GetSection_TexasOTLS(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer, string cc, string section, string block, string survey)
        {
            //CC = '99' AND SECT = '48' AND BLK = '3' 
            try
            {
                // A null argument does not equal the empty string, so it counts as present, and
                // EscapeQuotes passes it on as an empty literal.
                int nZeros = 0;
                if (cc == "") { nZeros += 1; }
                if (section == "") { nZeros += 1; }
                if (block == "") { nZeros += 1; }
                if (survey == "") { nZeros += 1; }

                // Section and block are both required. CC is optional, and survey never enters the
                // query; it is only used to choose among several matches.
                if (section == "") { return null; }
                if (block == "") { return null; }
                if (nZeros > 3) { return null; }


                ESRI.ArcGIS.Geodatabase.IQueryFilter queryFilter = new ESRI.ArcGIS.Geodatabase.QueryFilterClass();
                queryFilter.WhereClause = "";
                // AND is added only when an earlier clause exists. So with CC empty, section 48
                // and block 3 give SECT = '48' AND BLK = '3'.
                if (cc != "") { queryFilter.WhereClause += "CC = '" + EscapeQuotes(cc) + "'"; }
                if (section != "") { if (queryFilter.WhereClause != "") { queryFilter.WhereClause += " AND "; } queryFilter.WhereClause += "SECT = '" + EscapeQuotes(section) + "'"; }
                if (block != "") { if (queryFilter.WhereClause != "") { queryFilter.WhereClause += " AND "; } queryFilter.WhereClause += "BLK = '" + EscapeQuotes(block) + "'"; }

                ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor = shpLayer.Search(queryFilter, false);
                ESRI.ArcGIS.Geodatabase.IFeature ifeature = null;
                ifeature = featureCursor.NextFeature();
                if (ifeature != null)
                {
                    //This may be a problem, multiple sections may be returned (same name)
                    ESRI.ArcGIS.Geodatabase.IFeature secondFeature = featureCursor.NextFeature();
                    if (secondFeature != null)
                    {
                        List<ESRI.ArcGIS.Geodatabase.IFeature> features = new List<IFeature>();
                        features.Add(ifeature);
                        features.Add(secondFeature);
                        ESRI.ArcGIS.Geodatabase.IFeature feature;
                        // nCount already counts the two features read. The check runs after each
                        // read, so a 13th match makes nCount 13 and aborts; at most 12 candidates
                        // are accepted.
                        int nCount = 2;
                        do
                        {
                            feature = featureCursor.NextFeature();
                            if (feature != null)
                            {
                                features.Add(feature);
                                nCount++;
                            }
                            if (nCount > 12)
                            {
                                //Too many - Stop it from crashing
                                SectionData.ErrorDescription = "Too many section matches";
                                return null;
                            }
                        }
                        while (feature != null);


                        if (survey == "")
                        {
                            //More than one section returned, and no survey specified. Cant auto pick
                            SectionData.ErrorDescription = "Multiple sections found matching search criteria";
                            SectionData.Duplicates = features.ToArray();
                            return null;
                        }
                        else
                        {
                            //Lookup survey name

                            int nBest = -1;
                            double dBest = 0.30;//Don't take anything and assume 30% is the lowest match they want

                            // Scores each candidate's SURVEY text against the requested name with
                            // the Dice coefficient. Candidates lacking the field, or holding a
                            // null, non-string or empty value, are skipped. A score must strictly
                            // beat the best so far, so equal scores keep the earlier candidate and
                            // nothing at 0.30 or below wins.
                            for (int i = 0; i < features.Count(); i++)
                            {
                                string sSurveyName = "";
                                feature = features[i];
                                int nField = feature.Fields.FindField("SURVEY");
                                if (nField != -1)
                                {
                                    IField field = feature.Fields.get_Field(nField);
                                    sSurveyName = feature.get_Value(nField) as string;

                                    if (sSurveyName != null)
                                    {
                                        if (sSurveyName != "")
                                        {
                                            double dTest = DiceCoefficientExtensions.DiceCoefficient(sSurveyName, survey);
                                            if (dTest > dBest)
                                            {
                                                dBest = dTest;
                                                nBest = i;
                                            }
                                        }

                                    }
                                }
                            }

                            // Example: scores 0.25, 0.6 and 0.6 pick index 1. All scores at or
                            // below 0.30 leave nBest at -1 and lead to the duplicate report.
                            if (nBest != -1) { return features[nBest]; }

                            //Could not override with Survey
                            SectionData.ErrorDescription = "Multiple sections found matching search criteria";
                            SectionData.Duplicates = features.ToArray();

                            return null;
                        }

                    }
                    else
                    {
                        //Only one match return it
                        return ifeature;
                    }

                }
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        public static ESRI.ArcGIS.Geodatabase.IFeature GetSection_TexasTobin(ESRI.ArcGIS.Geodatabase.IFeatureClass shpLayer, string survey, string section, string block)
        {
            //SURVEY = '99' AND SECT = '48' AND BLK = '3' 
            try
            {
                ESRI.ArcGIS.Geodatabase.IQueryFilter queryFilter = new ESRI.ArcGIS.Geodatabase.QueryFilterClass();
                // All three values must equal the stored text. An empty argument searches for an
                // empty field value instead of being left out as in the OTLS lookup.
                queryFilter.WhereClause = "SURVEY = '" + EscapeQuotes(survey) + "' AND SECT = '" + EscapeQuotes(section) + "' AND BLK = '" + EscapeQuotes(block) + "'";

                ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor = shpLayer.Search(queryFilter, false);
                ESRI.ArcGIS.Geodatabase.IFeature ifeature = null;
                ifeature = featureCursor.NextFeature();
                if (ifeature != null) { return ifeature; }
            }
            catch (System.Exception)
            {
            }
            return null;
        }
        #endregion 


        #region Calculate 

        /// <summary>
        /// Prepends zeros until the length reaches len and never truncates: 7 with len 3 gives 007,
        /// while 1234 stays 1234. A null str throws, which the lookup methods catch as no match.
        /// </summary>
        private static string PadWithLeadingZero(string str, int len)
        {
            while (str.Length < len)
            {
                str = "0" + str;
            }
            return str;
        }
        /// <summary>
        /// Appends zeros up to len, so 12 with len 4 gives 1200; longer input is unchanged.
        /// </summary>
        private static string PadWithTrailingZero(string str, int len)
        {
            while (str.Length < len)
            {
                str = str + "0";
            }
            return str;
        }
        /// <summary>
        /// Doubles single quotes so a value stays inside a quoted SQL literal, turning O'Brien into
        /// O''Brien. Null passes through unchanged.
        /// </summary>
        private static string EscapeQuotes(string str)
        {
            if (str == null) { return str; }
            return str.Replace("'", "''");
        }
        /// <summary>
        /// Float style with the invariant culture accepts surrounding white space, a sign, a
        /// decimal point and an exponent, but no thousands separators, so 1,000 fails. Null returns
        /// false.
        /// </summary>
        private static bool IsNumeric(string str)
        {
            double value;
            return double.TryParse(str, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
        }
        /// <summary>
        /// Given a section polygon with a well location, create a polygon from the location and return its corner point.
        /// </summary>
        /// <param name="sectionPoly"></param>
        /// <param name="sloc">Example: 1043 FT N 2143 FT E</param>
        /// <returns></returns>
        public static ESRI.ArcGIS.Geometry.IPoint CalculateSectionPoint(ESRI.ArcGIS.Geometry.IPolygon sectionPoly, string sloc)
        {
            // Lowercasing and removing every space turns 1043 FT N 2143 FT E into 1043ftn2143fte.
            // A null sloc throws here, outside the try.
            sloc = sloc.ToLower();
            sloc = sloc.Replace(" ", "");

            // Group 1 is the first distance, 3 the north or south word, 4 the second distance and
            // 6 the east or west word; 2 and 5 are units. The north-south call must come first.
            // The pattern is not anchored, so the first occurrence anywhere in the text is used.
            string pattern = @"([-+]?[0-9]*\.?[0-9]+)(ft|f|ft.|feet)";
            pattern += @"(n|north|nl|northline|nline|northl|s|south|sl|southline|sline|southl)";
            pattern += @"([-+]?[0-9]*\.?[0-9]+)(ft|f|ft.|feet)";
            pattern += @"(e|east|el|eastline|eline|eastl|w|west|wl|westline|wline|westl)";
            System.Text.RegularExpressions.Regex rxWord = new System.Text.RegularExpressions.Regex(pattern);

            System.Text.RegularExpressions.Match mWord = rxWord.Match(sloc);

            if (mWord.Success == false) { return null; }
            double d1 = 0.0;
            double d2 = 0.0;
            string sHoriz = "";
            string sVert = "";
            try
            {
                d1 = double.Parse(mWord.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
                // Only the first letter is kept, so northline, nl and n all give N.
                sHoriz = mWord.Groups[3].Value.Substring(0, 1).ToUpper();
                d2 = double.Parse(mWord.Groups[4].Value, System.Globalization.CultureInfo.InvariantCulture);
                sVert = mWord.Groups[6].Value.Substring(0, 1).ToUpper();

                // A zero offset is replaced by 0.001 feet before the description is built.
                if (d1 == 0) { d1 = 0.001; }
                if (d2 == 0) { d2 = 0.001; }
            }
            catch (System.Exception)
            {
                return null;
            }

            QuarteringTool tool = new QuarteringTool();

            // For the sample this builds N1043Feet E2143Feet. ToString uses the current culture,
            // so fractional offsets carry that culture's decimal separator.
            string sDescription = sHoriz + d1.ToString() + "Feet " + sVert + d2.ToString() + "Feet";
            ESRI.ArcGIS.Geometry.IPolygon newSection = null;


            if (!tool.CreateFeatureFromDescription(sectionPoly, sDescription, out newSection)) { return null; }
            if (newSection == null) { return null; }

            CornerInfo cornerInfo = new CornerInfo();
            // Null here means either the description or the corner calculation failed.
            if (!CornerUtil.CalculateCorners(newSection, ref cornerInfo)) { return null;  }

            // The returned corner lies on the sides opposite both named lines: N and E give lower
            // left, N and W lower right, S and W upper right, and S and E upper left.
            if (sHoriz == "N" && sVert == "E")
            {
                return cornerInfo.LowerLeft;
            }
            else if (sHoriz == "N" && sVert == "W")
            {
                return cornerInfo.LowerRight;
            }
            else if (sHoriz == "S" && sVert == "W")
            {
                return cornerInfo.UpperRight;
            }
            else if (sHoriz == "S" && sVert == "E")
            {
                return cornerInfo.UpperLeft;
            }

            return null;
        }

        /// <summary>
        /// Passes the aliquot text straight to QuarteringTool without parsing it. Returns null when
        /// the tool reports failure, otherwise whatever polygon it produced.
        /// </summary>
        public static ESRI.ArcGIS.Geometry.IPolygon CalculateSectionAliquot(ESRI.ArcGIS.Geometry.IPolygon sectionPoly, string aliquot)
        {
            QuarteringTool tool = new QuarteringTool();
            ESRI.ArcGIS.Geometry.IPolygon newSection = null;
            if (!tool.CreateFeatureFromDescription(sectionPoly, aliquot, out newSection)) { return null; }
            return newSection;
        }

        #endregion
    }
}
