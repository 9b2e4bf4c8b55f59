/*
 * Helpers for Revit geometry and text: they get points from elements, work out midpoints and
 * closest points, parse and format numbers, convert points to and from text, split and join
 * strings, intersect segments in plan, test whether a segment passes through a wall door, window
 * or opening, and collect element ids by category. get_pt_prox_obj builds on get_lpt_obj, which
 * reads location points through get_pt_from_location. num_to_str does all numeric formatting for
 * the point_to_str overloads, and str_to_num reads the numbers back. tem_abertura_parede combines
 * GetWallOpeningPlanarFaces with the plan intersection inters_pic. The decimal separator is not
 * stored anywhere: each call that needs it works it out again from the current culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using System.Collections;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    partial class PIC
    {
        /// <summary>
        /// For a Conduit or CableTray, collects the origins of the connectors from get_lconectores;
        /// for any other element, collects its location point raised by fcn_elevation. Returns
        /// null, never an empty list, when the element is null or yields no point.
        /// </summary>
        public static List<XYZ> get_lpt_obj(Element ei)
        {
            List<XYZ> ret = new List<XYZ>();

            if (ei == null) return null;

            // The check compares exact runtime types, so a subclass of Conduit or CableTray would
            // take the location branch instead.
            if ( ei.GetType() == typeof( Autodesk.Revit.DB.Electrical.Conduit ) || ei.GetType() == typeof( Autodesk.Revit.DB.Electrical.CableTray ) )
            {
                List<Connector> lconn = PIC.get_lconectores(ei,true);

                if (lconn != null)
                {
                    foreach (Connector cn in lconn)
                    {
                    	// Null or no longer valid connectors are skipped, so the list can hold
                    	// fewer points than there are connectors.
                    	if( cn != null && cn.IsValidObject ) {
                                   ret.Add(cn.Origin);
                              }                    
                    }
                }
            }
            else if (ei.Location != null)
            {
                // Only a LocationPoint gives a point here, so curve-located elements that are not
                // conduits or trays produce no point and the method returns null.
                XYZ ptx = PIC.get_pt_from_location(ei.Location);

                if( ptx != null ) {
                         // Only Z changes: the point is rebuilt with the offset returned by
                         // fcn_elevation for this element id.
                         ptx = new XYZ( ptx.X, ptx.Y, ptx.Z + PIC.fcn_elevation(ei.Id,false,0.0,false) );
                         ret.Add(ptx);
                }
            }

            // An empty result becomes null, so callers only need to test for null.
            if (ret.Count > 0) return ret;

            return null;
        }

        /// <summary>
        /// For a conduit or cable tray, returns the point of ei that lies closest to any point of
        /// ef, or to ptf when ef gives no points. For example, endpoints (0,0,0) and (10,0,0) with
        /// ptf (9,1,0) give (10,0,0). For other elements it returns the first point of ei and
        /// ignores ef and ptf. Returns null when ei is null or has no points.
        /// </summary>
        public static XYZ get_pt_prox_obj(Element ei,Element ef,XYZ ptf)
        {
            XYZ ret = null;

            if (ei == null) return ret;

            if (ei.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit) || ei.GetType() == typeof(Autodesk.Revit.DB.Electrical.CableTray))
            {
                List<XYZ> lptfio = PIC.get_lpt_obj(ei);
                List<XYZ> lptffo = PIC.get_lpt_obj(ef);

                // A null ef also lands here, because get_lpt_obj returns null for a null element;
                // ptf then serves as the only target.
                if (lptffo == null && ptf != null)
                {
                    lptffo = new List<XYZ>();
                    lptffo.Add(ptf);
                }

                // This check runs after the target list is built, so a conduit with no valid
                // connectors returns null whatever ef and ptf are.
                if (lptfio == null) return ret;

                if (lptffo != null)
                {
                    // -1 marks that no distance has been measured yet; the first pair always sets
                    // it.
                    double ddm = -1;
                   
                    for( int j = 0; j < lptfio.Count; j++ ) {

                        for (int k = 0; k < lptffo.Count; k++)
                        {
                            // The strict less-than keeps the first pair found when two pairs are
                            // equally close.
                            if (ddm < 0 || lptfio[j].DistanceTo(lptffo[k]) < ddm)
                            {
                                ret = lptfio[j];
                                ddm = lptfio[j].DistanceTo(lptffo[k]);
                            }
                        } 
                    }

                    
                }
                else
                {
                    // Reached only when neither ef nor ptf gives a point: the first connector
                    // origin is returned.
                    ret = lptfio[0];
                }
            }
            else if (ei.Location != null)
            {
                // This is the elevated location point from get_lpt_obj.
                List<XYZ> lptfio = PIC.get_lpt_obj(ei);

                if (lptfio != null) ret = lptfio[0];
            }

            return ret;
        }

        /// <summary>
        /// Returns the point of a LocationPoint; returns null for a null location or any other
        /// location kind, such as a curve.
        /// </summary>
        public static XYZ get_pt_from_location(Location location)
        {
            XYZ ret = null;

            if (location != null)
            {
                LocationPoint lpt = location as LocationPoint;

                if (lpt != null)
                {
                    ret = lpt.Point;
                }
            }

            return ret;
        }

        /// <summary>
        /// Computes pt1 + (pt2 - pt1) * 0.5. For example, (0,0,0) and (4,2,6) give (2,1,3). Returns
        /// null if either point is null.
        /// </summary>
        public static XYZ get_pt_medio(XYZ pt1,XYZ pt2)
        {
            if (pt1 != null && pt2 != null) {
                
                return pt1.Add( pt2.Subtract(pt1).Multiply(0.5) );
            }

            return null;
        }

        /// <summary>
        /// Returns null unless both locations are point locations.
        /// </summary>
        public static XYZ get_pt_medio(Location location1, Location location2)
        {
            XYZ ptm = get_pt_medio(
                    PIC.get_pt_from_location(location1),
                    PIC.get_pt_from_location(location2)
                );

            return ptm;
        }

        /// <summary>
        /// Returns the decimal separator, not the thousands separator.
        /// </summary>
        public static string get_sDec()
        {
            return PIC.get_sDec(false);
        }

        /// <summary>
        /// Returns "," or "." as either the decimal or the thousands separator for the current
        /// culture. The thousands separator is returned when retMilhar is true.
        /// </summary>
        public static string get_sDec( bool retMilhar )
        {
            string sdec = ".";
            string smil = ",";

            // The separators are detected by parsing the text "1,5" with the current culture: only
            // when a comma acts as the decimal point does this give exactly 1.5, and then the pair
            // is swapped.
            if (Double.Parse("1,5") == 1.5)
            {
                sdec = ",";
                smil = ".";
            }

            if (retMilhar)
            {
                return smil;
            }

            return sdec;
        }

        /// <summary>
        /// Keeps only the text before the first sSep and then parses it. For example, "12.5 mm"
        /// with sSep " " is read as 12.5.
        /// </summary>
        public static double str_to_num(string snum,string sSep)
        {
            string s = snum;

            // Trimming happens only when the separator is present, so text without it goes to the
            // parser untrimmed.
            if (s != null && s.Trim().Contains(sSep)) {
                    
                s = s.Trim();
                s = s.Substring(0,s.IndexOf(sSep));
            }

            return PIC.str_to_num(s);
        }

        /// <summary>
        /// Parses text whose decimal mark may be either "." or ",". Every occurrence of the
        /// culture's thousands character is replaced with its decimal character. For example, "2.5"
        /// in a comma culture becomes "2,5", which is 2.5.
        /// </summary>
        public static double str_to_num(string snum)
        {
            char sdec = '.';
            char smil = ',';

            if (Double.Parse("1,5") == 1.5)
            {
                sdec = ',';
                smil = '.';
            }

            // Null reads as 0; any other text that Double.Parse cannot read throws.
            if (snum == null) return 0;

            if (snum.Contains(smil))
            {
                return Double.Parse(snum.Replace(smil, sdec));
            }
            else
            {
                return Double.Parse(snum);
            }
        }

        /// <summary>
        /// Formats a number with the culture's decimal separator. The value is first scaled,
        /// optionally after converting internal units to whole millimetres. Exponent notation is
        /// then expanded into plain digits, and the result is rounded half away from zero to
        /// decimais digits. Integers are padded with zeros, and a minus sign on a zero result is
        /// dropped.
        /// </summary>
        public static string num_to_str( double dist ,bool convert_para_mm,double multiplicar_por,int decimais)
        {
            string sr = "";

            // A factor of 0 means no scaling, not a zero result.
            if (multiplicar_por == 0) multiplicar_por = 1;

            string sdec = PIC.get_sDec();

            if (convert_para_mm)
            {
                // The millimetre value is rounded to a whole number before the factor is applied,
                // so with a factor of 1 the mm path never has decimals to round.
                sr = Convert.ToString( Math.Round( unit_int_to_mm(dist) ) * multiplicar_por );
            }
            else
            {
                sr = Convert.ToString(dist * multiplicar_por);
            }

            // Convert.ToString can produce exponent form such as "1.5E-05" for very small or large
            // values; the block below rewrites it as plain digits.
            int ind = sr.ToUpper().IndexOf("E");

            // The rewrite runs only when at least two characters come before the E and a sign or
            // digit follows it.
            if( ind > 1 && sr.Length > ind+1 ) {

                if(  sr[ind+1] == '-' || sr[ind+1] == '+' || ( sr[ind+1] >= '0' && sr[ind+1] <= '9' ) ) {

                        bool neg = sr[ind+1] == '-';

                        string sm,si;

                        sm = sr.Substring( 0 , ind );
                


                        bool mneg = sm[0] == '-';

                        if( mneg ) {
                                  sm = sm.Substring(1);
                        }


                        // Steps past the E and any sign, so that the rest parses as the exponent's
                        // absolute value; the sign is kept in neg.
                        ind++;
                        if (sr[ind] == '-' || sr[ind] == '+') ind++;

                        int exp = Convert.ToInt32( sr.Substring(ind) );
                
                        // A mantissa without a separator gets ".0" (or ",0") appended, so that it
                        // always splits into an integer part sm and a fraction part si.
                        ind = sm.IndexOf(sdec);
                        if( ind < 0 ) {
                            ind = sm.Length;
                            sm = sm + sdec + "0";
                        }

                        si = sm.Substring(ind+1);
                        sm = sm.Substring(0,ind);

                        // For a negative exponent, all integer digits move into the fraction and
                        // the exponent drops by their count. For example, "1.5E-05" becomes sm
                        // "0", si "15", exp 4, and the loop then prepends four zeros to give
                        // "0.000015".
                        if( ind > 0 && neg ) {
                               exp -= ind;
                               si = sm + si;
                               sm = "0";
                        }
                
                        if( sm == "" ) sm = "0";
                        
                        // Each step moves one digit: with a negative exponent, the last integer
                        // digit (or a 0) moves to the front of the fraction; with a positive one,
                        // a 0 is appended to the integer part.
                        for( int j = 0; j < exp; j++ ) {
                               if( neg && sm == "0" ) {
                                       si = "0" + si;
                               }
                               else if( neg ) {

                                    si = sm.Substring( sm.Length-1 ) + si;

                                    if(sm.Length==1) {
                                         sm="0";
                                    }
                                    else{
                                         sm = sm.Substring(0,sm.Length-1);
                                    }

                               }
                               else {
                                   sm = sm + "0";
                               }
                        }

                        if( mneg ) {
                                  sm = "-" + sm;
                        }

                        sr = sm + sdec + si;
                }
            }

            // ip ends at the last occurrence of the separator; ip > 0 below needs at least one
            // character before it.
            int ip = -1;

            for (int j = 0; j < sr.Length; j++)
            {
                if( sr.Substring(j,1) == sdec ) ip = j;
            }

            if( ip > 0 ) {

                string n,s;

                n = sr.Substring(0,ip);
                s = "";

                if( ip+1 < sr.Length ) {

                    s = sr.Substring( ip+1 );

                    // Keeps one digit past the wanted count and uses it to decide rounding. For
                    // example, "3.14159" with 2 decimals keeps "141", and the extra 1 truncates
                    // the result to "3.14".
                    if( decimais < s.Length ) { //corta o resto decimal

                        s = s.Substring(0,decimais + 1 );


                        // An extra digit of 5 or more rounds away from zero. With 0 decimals,
                        // "2.7" becomes "3" and "-2.7" becomes "-3".
                        if( s.Substring(decimais).Length > 0 && Int32.Parse( s.Substring(decimais) ) > 4 ) {

                            if( decimais == 0 ) {
                                s = "";
                                n = (Int32.Parse(n) + (n.StartsWith("-") ? -1 : 1)).ToString();
                            }
                            else {
                                    // Adds one to the kept digits and pads them back to their
                                    // width, which preserves leading zeros. For example, "0.0496"
                                    // at 3 decimals gives "050". A carry that makes the result one
                                    // digit longer, such as "2.996" at 2 decimals (99+1=100),
                                    // bumps the integer part to 3 and leaves "00". The integer
                                    // part goes through Int32.Parse, so a carry on a value outside
                                    // the Int32 range throws.
                                    string si = (Int32.Parse( s.Substring(0,s.Length-1) )+1).ToString().PadLeft(s.Length-1,'0');
                                    if( si.Length > s.Length -1 && si[0] == '1' ) {
                                        n = (Int32.Parse(n) + (n.StartsWith("-") ? -1 : 1)).ToString();
                                        s = si.Substring(1);
                                    }
                                    else {
                                        s = si;
                                    }
                            }
                        }
                        else {
                             s= s.Substring(0,decimais);
                        }
                    }

                }

                sr = n;

                if( s != "" ) {
                       sr = sr + sdec + s;
                }

            }
            else if( decimais > 0 ) {

                sr = sr + sdec;

                for( ip = 0; ip < decimais; ip++ ) {
                             sr = sr + "0";
                }
            }

            // A result that reads as zero after the minus sign loses the sign. For example, -0.001
            // at 2 decimals gives "-0.00", which becomes "0.00".
            if( sr.Length > 1 && sr[0] == '-' && str_to_num(sr.Substring(1)) == 0 ) {
                                                sr = sr.Substring(1); //so existe neg na parte negativa
            }
            


            return sr;
        }

        /// <summary>
        /// When sem_zeros is set, trailing zeros after a separator are removed, followed by a
        /// trailing separator. For example, "2.500" becomes "2.5" and "3.00" becomes "3".
        /// </summary>
        public static string num_to_str(double dist, bool convert_para_mm, double multiplicar_por, int decimais,bool sem_zeros)
        {
            string sr = PIC.num_to_str(dist,convert_para_mm,multiplicar_por,decimais);

            if( sem_zeros ) {

                // Zeros are stripped only when the text contains "." or ",", so integers such as
                // "100" keep their zeros.
                while ( sr.Length > 2 && ( sr.Contains('.') || sr.Contains(',') ) && ( sr[ sr.Length - 1 ] == '0' ) ) {
                        sr = sr.Substring(0,sr.Length-1);
                }

                //se terminar com . ou ,

                if( sr.Length > 1 ) {
                        // Both separator characters are checked, whatever the current culture
                        // uses.
                        if( sr[ sr.Length-1 ] == '.' || sr[ sr.Length-1 ] == ',' ) {
                             sr = sr.Substring(0,sr.Length-1);
                        }
                }
            }

            return sr;
        }

        /// <summary>
        /// The short overloads format without mm conversion, with factor 1 and 4 decimals.
        /// </summary>
        public static string point_to_str(XYZ pti) {
               return point_to_str(pti,false,1,4);
        }
        public static string point_to_str(UV pt2d)
        {
            return point_to_str(pt2d,false,1,4);
        }
        public static string point_to_str(Location location) {
               return point_to_str(location,false,1,4);
        }
        /// <summary>
        /// Formats a UV as "(u v)"; a null UV gives "". Millimetre conversion happens here without
        /// rounding, so converted coordinates still get the requested decimals.
        /// </summary>
        public static string point_to_str( UV pt2d , bool convert_para_mm,double multiplicar_por, int decimais )
        {
            string sr = "";
            if (multiplicar_por == 0) multiplicar_por = 1;

            if (pt2d!=null)
            {
                    double x, y;
                    x = pt2d.U;
                    y = pt2d.V;

                    if (convert_para_mm)
                    {
                        x = unit_int_to_mm(x);
                        y = unit_int_to_mm(y);
                    }

                    // Each coordinate is formatted by num_to_str with its mm flag off, because the
                    // conversion has already been done above.
                    sr = "(" + num_to_str(x,false,multiplicar_por,decimais) + " "
                         + num_to_str(y,false,multiplicar_por,decimais) + ")";
            }

            return sr;
        }

        /// <summary>
        /// Formats an XYZ as "(x y z)" with coordinates separated by spaces. In a dot culture with
        /// the defaults, (1.23456, 0, -2) gives "(1.2346 0.0000 -2.0000)"; a null point gives "".
        /// </summary>
        public static string point_to_str( XYZ pti , bool convert_para_mm,double multiplicar_por = 1, int decimais = 4 )
        {
            string sr = "";
            if (multiplicar_por == 0) multiplicar_por = 1;
            

            if (pti!=null)
            {
                    double x, y, z;
                    x = pti.X;
                    y = pti.Y;
                    z = pti.Z;

                    if (convert_para_mm)
                    {
                        x = unit_int_to_mm(x);
                        y = unit_int_to_mm(y);
                        z = unit_int_to_mm(z);
                    }

                    // Spaces separate the coordinates so that a comma decimal separator cannot be
                    // mistaken for a delimiter.
                    sr = "(" + num_to_str(x,false,multiplicar_por,decimais) + " "
                         + num_to_str(y,false,multiplicar_por,decimais) + " "
                         + num_to_str(z,false,multiplicar_por,decimais) + ")";
            }

            return sr;
        }

        /// <summary>
        /// A null location gives "", and so does a non-point location, since the point stays null.
        /// </summary>
        public static string point_to_str(Location location, bool convert_para_mm, double multiplicar_por, int decimais)
        {
            string sr="";

                if (location!=null)
                {
                        LocationPoint lpt = location as LocationPoint;

                        XYZ pti = null;
                        if (lpt!=null)
                        {
                            pti = lpt.Point;
                        }

                        sr = PIC.point_to_str(pti,convert_para_mm,multiplicar_por,decimais);
                }
            return sr;
         }

        /// <summary>
        /// Reads three numbers separated by single spaces, such as "1 2 3", and optionally converts
        /// them from millimetres. The text must not be null. Parentheses are not removed, so output
        /// from point_to_str has to be stripped of them first.
        /// </summary>
        public static XYZ str_to_point(string strx, bool convert_de_mm)
        {
            strx = strx.Trim();
            int ini = 0, fim = ini;

            // After this loop, fim is at the first space; the next scans find the end of the
            // second number. With "1 2 3", X is Substring(0,1), Y is Substring(2,1) and Z is the
            // text from index 4 on.
            for (; fim < strx.Length && strx.Substring(fim, 1) != " "; fim++) { }

            fim++;
            int ini1 = fim;
            for (; fim < strx.Length && strx.Substring(fim, 1) != " "; fim++) { }
            fim++;
            // Two spaces in a row give an empty Y piece, which Double.Parse rejects.
            XYZ ptx = new XYZ(PIC.str_to_num(strx.Substring(ini, ini1 - ini - 1)),
                    PIC.str_to_num(strx.Substring(ini1, fim - ini1 - 1)),
                    PIC.str_to_num(strx.Substring(fim)));

            if (convert_de_mm)
            {
                ptx = new XYZ(mm_to_unit_int(ptx.X), mm_to_unit_int(ptx.Y), mm_to_unit_int(ptx.Z));
            }

            return ptx;
        }

        /// <summary>
        /// Splits on a separator of any length and keeps empty pieces. For example, "a;;b" with ";"
        /// gives "a", "", "b", and a trailing separator adds a final "". A null string returns
        /// null; an empty separator returns the whole string as a single item.
        /// </summary>
        public static List<string> str_to_list( string str , String sep ) {

                if( str == null ) return null;

                List<string> rlst = new List<string>();

                int i = 0;

                if( sep.Length > 0 ) {
                    while( str.Length >= i + sep.Length ) {

                         if( str.Substring(i,sep.Length) == sep ) {

                                 // After each match, the remaining text is cut and the scan
                                 // restarts at index 0, so i always counts from the start of the
                                 // unsplit rest.
                                 if( i == 0 ) {
                                         rlst.Add("");
                                     }
                                     else {
                                    rlst.Add(  str.Substring(0,i)  );
                                }

                                    str = str.Substring(i+sep.Length);

                                    i = 0;
                         }
                         else {
                              i++;
                         }
                    }
                }

                // Whatever follows the last separator is always added, so the list is never empty.
                rlst.Add(str);

                return rlst;
        }


        /// <summary>
        /// Joins the items with sep between them; a null list gives "".
        /// </summary>
        public static string list_to_str(List<string> lst,string sep)
        {
            if (lst == null) return "";

            string r = "";
            string s = " ";

            // A null separator falls back to a single space.
            if (sep != null) s = sep;

            bool primeiro = true;

            foreach (string item in lst)
            {
                if (!primeiro) r += s;

                r += item;

                primeiro = false;
            }

            return r;
        }


        /// <summary>
        /// Intersects the lines p1–q1 and p2–q2 in plan, with every Z forced to 0, using a
        /// tolerance of 0.1 mm. When não_prolongar is set, the point must lie on both segments. The
        /// result, when found, always has Z = 0.
        /// </summary>
        public static XYZ inters_pic(XYZ p1, XYZ q1, XYZ p2, XYZ q2,bool não_prolongar)
        {
                // Z is discarded first, so segments at different heights still meet if their plan
                // projections cross.
                p1 = new XYZ( p1.X , p1.Y, 0 );
                q1 = new XYZ( q1.X , q1.Y, 0 );
                p2 = new XYZ( p2.X , p2.Y, 0 );
                q2 = new XYZ( q2.X , q2.Y, 0 );

                // Both segments shorter than 0.1 mm: they meet only if their start points coincide
                // within that tolerance.
                if( equal_pt(p1,q1,PIC.mm_to_unit_int(0.1)) && equal_pt(p2,q2,PIC.mm_to_unit_int(0.1)) ) {

                	if( equal_pt(p1,p2,PIC.mm_to_unit_int(0.1))) {
                        return p1;
                    }
                    else return null;
                }

                // A degenerate first segment counts as a point; it is accepted if pt_inside_lpt
                // places it in the list of the second segment's endpoints, and the same applies
                // the other way round below.
                if (equal_pt(p1,q1,PIC.mm_to_unit_int(0.1)) )
                {
                    List<XYZ> d = new List<XYZ>();
                    d.Add(p2);d.Add(q2);

                    if( pt_inside_lpt(p1,d)) return p1;

                    return null;
                }

                if (equal_pt(p2, q2, PIC.mm_to_unit_int(0.1)))
                {
                    List<XYZ> d = new List<XYZ>();
                    d.Add(p1); d.Add(q1);

                    if (pt_inside_lpt(p2, d)) return p2;

                    return null;

                }

                // The intersection is p1 + t * (q1 - p1). For example, with (0,0)–(2,0) and
                // (1,-1)–(1,1), the denominator is -4 and the numerator -2, so t = 0.5, giving
                // (1,0).
                XYZ p12 = q1 - p1;
                XYZ p34 = q2 - p2;
                XYZ pd = p2 - p1;
                XYZ retPt = null;

                // A zero 2D cross product means the lines are parallel or collinear, which returns
                // null; only an exact zero is caught.
                if((p34.X*p12.Y - p34.Y*p12.X) == 0 ) return null;

                double t = (p34.X*pd.Y - p34.Y*pd.X)/(p34.X*p12.Y - p34.Y*p12.X);

                if( !Double.IsInfinity(t) ) {

                        double x;
                        double y;

                        x = p1.X+t*p12.X;
                        y = p1.Y+t*p12.Y;

                        retPt = new XYZ( x ,y , 0 );

                        // A point lies on a segment when its distances to the two ends add up to
                        // the segment length within 0.1 mm; failing this for either segment
                        // returns null.
                        if (não_prolongar)
                        {
                            double d1 = p1.DistanceTo(retPt) + q1.DistanceTo(retPt);
                            double d2 = p2.DistanceTo(retPt) + q2.DistanceTo(retPt);


                            if (Math.Abs(d1 - p1.DistanceTo(q1)) > PIC.mm_to_unit_int(0.1))
                            {
                                retPt = null;
                            }
                            else if (Math.Abs(d2 - p2.DistanceTo(q2)) > PIC.mm_to_unit_int(0.1))
                            {
                                retPt = null;
                            }
                        }

               }

               return retPt;
   }

   /// <summary>
   /// Intersects two Revit lines in plan by their end points and never extends them.
   /// </summary>
   public static XYZ inters_pic(Line line1,Line line2)
   {
           return PIC.inters_pic(line1.GetEndPoint(0),line1.GetEndPoint(1),line2.GetEndPoint(0),line2.GetEndPoint(1),true);
   }

   /// <summary>
   /// Collects the planar faces of the wall's solids whose generating elements include openingId,
   /// which are the faces the given insert cuts into the wall. Returns an empty list when none
   /// match.
   /// </summary>
   public static List<PlanarFace> GetWallOpeningPlanarFaces(Wall wall, ElementId openingId)
{
    var result = new List<PlanarFace>();

    var solids = new List<Solid>();
    {
        // The geometry is read with default options from the wall's application.
        Options opt = wall.Document.Application.Create.NewGeometryOptions();

        if (null != opt)
        {
            GeometryElement geomElem = wall.get_Geometry(opt);

            if (geomElem != null)
            {
                foreach (GeometryObject gobj in geomElem)
                {
                    // Only top-level solids are taken; other geometry objects, such as instances,
                    // are skipped.
                    if ((gobj is Solid))
                    {
                        solids.Add((gobj as Solid));
                    }
                   
                }
            }
        }
    }

    foreach (var solid in solids)
    {
        foreach (Face face in solid.Faces)
        {

          // Curved faces are ignored, so only planar cut faces take part in the test that follows.
          if( face is PlanarFace ) {
            var faceIds = wall.GetGeneratingElementIds(face);
            if (faceIds.Any(x => x == openingId))
            {
                result.Add( face as PlanarFace);
            }
          }
        }
    }



    return result;
}

/// <summary>
/// Returns true when the segment p1–p2 passes through a door, window or opening hosted by a wall on
/// level lv. The openings are found as the planar faces they cut into the wall. The two faces that
/// cross the wall line at right angles mark its sides, and they are turned into a plan rectangle
/// and an elevation rectangle that the segment is tested against. Null points or segments shorter
/// than 0.1 mm give false.
/// </summary>
public static bool tem_abertura_parede(Autodesk.Revit.DB.Document doc, Level lv, XYZ p1, XYZ p2 )
{
    Categories cats = doc.Settings.Categories;
    ElementId doorCatId = cats[BuiltInCategory.OST_Doors].Id;
    ElementId winCatId = cats[BuiltInCategory.OST_Windows].Id;


    Autodesk.Revit.DB.FilteredElementCollector fec_walls = new FilteredElementCollector(doc);
    fec_walls.OfClass(typeof(Autodesk.Revit.DB.Wall));

    // The wall collector is created before this guard, but nothing is enumerated until the loop
    // below.
    if (p1 == null || p2 == null || p1.DistanceTo(p2) < PIC.mm_to_unit_int(0.1)) return false;

    XYZ p1_xy = new XYZ( p1.X , p1.Y , 0 );
    XYZ p2_xy = new XYZ( p2.X , p2.Y , 0 );

    // dp_z marks a vertical run: the plan length is below 0.1 mm and the height change is greater
    // than the plan length.
    bool dp_z = p1_xy.DistanceTo(p2_xy) < PIC.mm_to_unit_int(0.1) && Math.Abs( p1.Z - p2.Z ) > p1_xy.DistanceTo(p2_xy);

        foreach (var wall in fec_walls)
        {
            // Only walls on the given level are checked; walls on other levels are never
            // considered.
            if( wall.LevelId == lv.Id ) {

                double wt = ((Wall)wall).Width;

                // The wall's location line pa–pb is the reference that the opening faces are
                // crossed against.
                Curve lcurve = ((wall.Location) as Autodesk.Revit.DB.LocationCurve).Curve;

                XYZ pa = lcurve.GetEndPoint(0);
                XYZ pb = lcurve.GetEndPoint(1);

                XYZ dab = pb - pa;
                var length = dab.GetLength();
                dab.Normalize();

                // Each insert of the wall is examined in turn, and the method returns as soon as
                // one matches.
                foreach (var elemId in ((Wall)wall).FindInserts(true,false,false,false).ToList())
                {
                    var elem = doc.GetElement(elemId);

                    List<PlanarFace> llfaces = null;

                    // Only model-category family instances in the Doors or Windows categories, and
                    // Opening elements, supply faces; any other insert is skipped.
                    if( elem is FamilyInstance ) {

                        var inst = elem as FamilyInstance;
                        var ict = inst.Category.CategoryType;
                        var ic = inst.Category;

                        if( ict == CategoryType.Model && ( ic.Id == doorCatId || ic.Id == winCatId ) ) {
                            llfaces = GetWallOpeningPlanarFaces(((Wall)wall), elemId);
                        }
                    }
                    else if( elem is Autodesk.Revit.DB.Opening ) {
                        llfaces = GetWallOpeningPlanarFaces(((Wall)wall), elemId);
                    }

                    // Each face is reduced to the diagonal between its UV bounding-box corners,
                    // evaluated in 3D, and crossed against the wall line in plan.
                    if( llfaces != null && llfaces.Count > 0 ) {

                        XYZ pen_a = null;
                        XYZ pen_b = null;
                        double z_a = 0.0,z_b = 0.0;

                                foreach (var lface in llfaces)
                                {
                                    var bbox = lface.GetBoundingBox();
                                    var p0 = bbox.Min;
                                    var p1_uv = bbox.Max;

                                    // The crossing is bounded by both segments, so a face that
                                    // does not reach across the wall line is ignored.
                                    XYZ pnf = PIC.inters_pic( pa, pb, lface.Evaluate(p0), lface.Evaluate(p1_uv) ,true );
                                    
                                        if( pnf != null ) {

                                            XYZ pnf1 = new XYZ( pa.X,pa.Y,pnf.Z );

                                            // Each helper point needs to differ from the crossing
                                            // point for the angle to be defined, so pb replaces
                                            // pa, or the second face corner replaces the first,
                                            // when they coincide.
                                            if( pnf1.DistanceTo(pnf) < PIC.mm_to_unit_int(0.1) ) pnf1 = new XYZ( pb.X,pb.Y,pnf.Z );
                                            XYZ pnf2 = new XYZ(lface.Evaluate(p0).X,lface.Evaluate(p0).Y,pnf.Z);
                                            if( pnf2.DistanceTo(pnf) < PIC.mm_to_unit_int(0.1) ) pnf2 = new XYZ(lface.Evaluate(p1_uv).X,lface.Evaluate(p1_uv).Y,pnf.Z);

                                            // Only faces whose plan direction is at 90° to the
                                            // wall line, within 1°, are kept, which leaves the
                                            // sides of the opening and not its head or sill.
                                            if( pnf != null && PIC.equal_ang_rad( PIC.ang_int_3pt(pnf1,pnf,pnf2,"<") ,Math.PI/2,Math.PI/180 ) ) {

                                                // z_a and z_b take the lower and upper Z of the most
                                                // recently accepted face, so they can still change
                                                // after both sides are found.
                                                if( lface.Evaluate(p0).Z < lface.Evaluate(p1_uv).Z ) {
                                                    z_a = lface.Evaluate(p0).Z;
                                                    z_b = lface.Evaluate(p1_uv).Z;
                                                }
                                                else {
                                                    z_a = lface.Evaluate(p1_uv).Z;
                                                    z_b = lface.Evaluate(p0).Z;
                                                }


                                                // The first two accepted crossings become the two
                                                // sides; later crossings do not replace them.
                                                if( pen_a == null ) {
                                                    pen_a = pnf;
                                                }
                                                else if( pen_b == null ) {
                                                    pen_b = pnf;
                                                }
                                            }
                                        }

                                        // This test runs inside the face loop, so a result is
                                        // possible as soon as the second side is found.
                                        if (pen_a != null && pen_b != null ) {
                                            
                                            // The segment and the opening are also compared in an
                                            // elevation made of (X, Z) pairs stored in the X and Y
                                            // of new points.
                                            XYZ vp1 = new XYZ(p1.X,p1.Z,0);
                                            XYZ vp2 = new XYZ(p2.X,p2.Z,0);
                                            


                                            // Each side is moved by half the wall width along the
                                            // wall angle plus π/2 and plus 3π/2, which builds the
                                            // four plan corners ckies in order around the opening.
                                            XYZ p_pwa = PIC.polar_plano_XY(pen_a,PIC.ang_plano_XY(pa,pb) + Math.PI/2,wt*0.5);
                                            XYZ p_mwa = PIC.polar_plano_XY(pen_a,PIC.ang_plano_XY(pa,pb) + (3*Math.PI/2),wt*0.5);

                                            XYZ p_mwb = PIC.polar_plano_XY(pen_b,PIC.ang_plano_XY(pa,pb) + (3*Math.PI/2),wt*0.5);
                                            XYZ p_pwb = PIC.polar_plano_XY(pen_b,PIC.ang_plano_XY(pa,pb) + Math.PI/2,wt*0.5);

                                            // The elevation rectangle ckiez spans from side to
                                            // side in X and from z_a to z_b in height.
                                            XYZ pez1 = new XYZ(pen_a.X,z_b,0);
                                            XYZ ppz1 = new XYZ(pen_a.X,z_a,0);

                                            XYZ ppz2 = new XYZ(pen_b.X,z_a,0);
                                            XYZ pez2 = new XYZ(pen_b.X,z_b,0);

                                            List<XYZ> ckies = new List<XYZ>();
                                            
                                            ckies.Add(p_pwa);
                                            ckies.Add(p_mwa);
                                            ckies.Add(p_mwb);
                                            ckies.Add(p_pwb);

                                            List<XYZ> ckiez = new List<XYZ>();
                                            ckiez.Add(pez1);
                                            ckiez.Add(ppz1);
                                            ckiez.Add(ppz2);
                                            ckiez.Add(pez2);

                                            // pd1 to pd4 record where the segment's elevation
                                            // crosses each edge of the elevation rectangle.
                                            XYZ pd1 = PIC.inters_pic(vp1, vp2, pez1, ppz1, true);
                                            XYZ pd2 = PIC.inters_pic(vp1, vp2, ppz1, ppz2, true);
                                            XYZ pd3 = PIC.inters_pic(vp1, vp2, ppz2, pez2, true);
                                            XYZ pd4 = PIC.inters_pic(vp1, vp2, pez2, pez1, true);

                                          
                                            // A vertical segment matches when both of its plan
                                            // points lie inside the plan rectangle and its
                                            // elevation either crosses the rectangle or stays
                                            // inside it.
                                            if (dp_z) {

                                                if( !( pd1 == null && pd2 == null && pd3 == null && pd4 == null && ( !PIC.pt_inside_lpt(vp1,ckiez) || !PIC.pt_inside_lpt(vp2,ckiez) ) ) &&  ( PIC.pt_inside_lpt(p1_xy,ckies) && PIC.pt_inside_lpt(p2_xy,ckies) )  ) {
                                                    return true;
                                                }
                                            }
                                            else {

                                                XYZ ret1 = PIC.inters_pic(p1_xy, p2_xy, p_pwa, p_mwa, true);
                                                XYZ ret2 = PIC.inters_pic(p1_xy, p2_xy, p_mwa, p_mwb, true);
                                                XYZ ret3 = PIC.inters_pic(p1_xy, p2_xy, p_mwb, p_pwb, true);
                                                XYZ ret4 = PIC.inters_pic(p1_xy, p2_xy, p_pwb, p_pwa, true);

                                                // Any other segment matches when it crosses the plan
                                                // rectangle and its elevation crosses the elevation
                                                // rectangle, or when both endpoints lie inside both
                                                // rectangles.
                                                if ( (ret1 != null || ret2 != null || ret3 != null || ret4 != null) &&  (pd1!=null || pd2 != null || pd3 != null || pd4 != null) ||

                                                    (
                                                        ( PIC.pt_inside_lpt(p1_xy,ckies) && PIC.pt_inside_lpt(p2_xy,ckies) ) && ( PIC.pt_inside_lpt(vp1,ckiez) && PIC.pt_inside_lpt(vp2,ckiez) )
                                                    ) 

                                                ) {
                                                    return true;
                                                }
                                            }
                                        }
                                }
                    }
                }
            }
        }

    return false;
}

       /// <summary>
       /// Returns the ids of the elements in V.Doc.Document that belong to any of the given
       /// categories. A null or empty list returns every element, element types included.
       /// </summary>
       public static ICollection<ElementId> fcn_get_all(
                                                                                       List<BuiltInCategory> buitin
                                                       )
       {
                               
                            //Document
                            Document doc = V.Doc.Document;



                            FilteredElementCollector collector = null;

                            // Each category becomes its own filter, and the OR of these filters
                            // keeps elements that match at least one category.
                            if( buitin != null && buitin.Count > 0 ) {

                                   IList<ElementFilter> lstFilter = new List<ElementFilter>();

                                   
                                   foreach( BuiltInCategory bu in buitin ) {

                                          lstFilter.Add( new ElementCategoryFilter(bu) );
                                   }
                                   
                                   LogicalOrFilter filter =   new LogicalOrFilter(lstFilter); 
                                   collector = new FilteredElementCollector( doc ).WherePasses(filter);
                            }
                            else {
                                   // The OR of the type and non-type filters matches every
                                   // element, so this branch collects the whole document.
                                   collector = new FilteredElementCollector( doc ).WherePasses( new LogicalOrFilter( new ElementIsElementTypeFilter(false), new ElementIsElementTypeFilter(true) ) );
                            }



                            if (collector == null) return null;

                            return collector.ToElementIds();
       }

       /// <summary>
       /// Same as the document-wide overload, but limited to the elements the collector finds for
       /// the view. A null view means the document's active view, and null is returned when there
       /// is none. Without categories, the view collector gets no category filter.
       /// </summary>
       public static ICollection<ElementId> fcn_get_all(
                                                                                       View view_or_null,
                                                                                       List<BuiltInCategory> buitin
                                                       )
       {
                               
                            //Document
                            Document doc = V.Doc.Document;



                            // The fallback to the active view happens before the null check, so
                            // null is returned only when there is no active view either.
                            if( view_or_null == null ) view_or_null = doc.ActiveView;
                            if (view_or_null == null) return null;



                            FilteredElementCollector collector = null;

                            if( buitin != null && buitin.Count > 0 ) {

                                   IList<ElementFilter> lstFilter = new List<ElementFilter>();

                                   
                                   foreach( BuiltInCategory bu in buitin ) {

                                          lstFilter.Add( new ElementCategoryFilter(bu) );
                                   }
                                   
                                   LogicalOrFilter filter =   new LogicalOrFilter(lstFilter); 
                                   collector = new FilteredElementCollector( doc, view_or_null.Id ).WherePasses(filter);
                            }
                            else {
                                   // With no categories, the view collector returns what it finds
                                   // for the view with no further filtering.
                                   collector = new FilteredElementCollector( doc, view_or_null.Id );
                            }



                            if (collector == null) return null;

                            return collector.ToElementIds();
        }
    }
}
