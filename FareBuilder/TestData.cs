/*
 * Provides fixed sample host screens as verbatim strings, one static method per screen; each
 * method only returns its literal, so nothing is shared and no call order matters. The samples
 * cover segment lists, name lists, record displays, rate tables, location decodes, a tax display
 * and fill-in screens, with variants in indentation, continuation lines, trailing padding and
 * final line breaks. Verbatim literals keep breaks and padding exactly as typed, so their line
 * endings follow this source file rather than the "\n" joins that Galileo.issueCommand builds.
 */
namespace FareBuilder
{
    static class TestData
    {
        /// <summary>
        /// Eleven numbered rows, two of them ARNK lines with no flight fields, and two arrival
        /// times prefixed with #; row 2 starts with one more space than the rest, and rows 10 and
        /// 11 with none, so fixed column positions shift between rows.
        /// </summary>
        public static string itinerary_1()
        {
            string data =
 @" 1. AF 1583 E  18OCT PRGCDG HX1  0705   0900  O*       E FR
  2. VN   18 L  18OCT CDGHAN HX1  1400  #0635  O*       E FR
 3. VN 1545 B  22OCT HANHUI HX1  1630   1750  O*       E TU
 4.    ARNK
 5. VN  107 B  25OCT DADSGN HX1  0820   1000  O*       E FR
 6. VN 1825 B  26OCT SGNPQC HX1  1050   1200  O*       E SA
 7. VN 1834 B  28OCT PQCSGN HX1  1905   2020  O*       E MO
 8.    ARNK
 9. VN  921 B  06NOV PNHSGN HX1  1350   1505  O*       E WE
10. VN   31 Q  06NOV SGNFRA HX1  2340  #0705  O*       E WE
11. LH 1394 S  07NOV FRAPRG HX1  1005   1110  O*       E TH";
            return data;
        }

        /// <summary>
        /// Six segments, two followed by an indented OPERATED BY line with no row number, four
        /// ending with an extra digit after the day; the closing line break means splitting on
        /// breaks yields an empty last entry.
        /// </summary>
        public static string itinerary_2()
        {
            string data =
 @" 1. LH 1393 T  08NOV PRGFRA HK1  1035   1145  O*       E FR  1
 2. LH  542 T  08NOV FRABOG HK1  1325   1910  O*       E FR  1
 3. LA  711 S  08NOV BOGSCL HK1  2310  #0700  O*       E FR
         OPERATED BY LATAM AIRLINES GROUP
 4. LA  406 S  26NOV SCLGRU HK1  0825   1405  O*       E TU
         OPERATED BY LATAM AIRLINES GROUP
 5. LH  507 T  26NOV GRUFRA HK1  1845  #1015  O*       E TU  4
 6. LH 1396 T  27NOV FRAPRG HK1  1320   1425  O*       E WE  4
";
            return data;
        }

        /// <summary>
        /// A header line, then name lines that hold two numbered names on one line, a name with
        /// extra text after an asterisk, and entry 4.2 carrying two names split by a slash.
        /// </summary>
        public static string paxNames_1()
        {
            string data =
@"6C9GQK/37 BRQNH N347373 AG 99999992 06DEC
  1.1FIALA / PAVEL MR   2.1FIALOVA / JANA MRS
  3.1FIALA / DAVID MSTR* P-C08 DOB24AUG15
  4.2FIALOVA / KATERINA MRS / RENATA MRS
";

            return data;
        }

        /// <summary>
        /// Same header and first three name lines as paxNames_1, then indicator lines whose
        /// asterisks and spacing differ from line to line, a phone line, and free-text lines
        /// numbered 002 and 003.
        /// </summary>
        public static string pnr_1()
        {
            string data =
@"6C9GQK/37 BRQNH N347373 AG 99999992 06DEC
  1.1FIALA / PAVEL MR   2.1FIALOVA / JANA MRS
  3.1FIALA / DAVID MSTR* P-C08 DOB24AUG15
   ** VENDOR LOCATOR DATA EXISTS * *       > *VL
   * *VENDOR REMARKS DATA EXISTS * *       > *VR
   * *ELECTRONIC MISC DOCUMENT LIST * *    > EMDL
   * *SERVICE INFORMATION EXISTS **       > *SI
   * *TINS REMARKS EXIST **               > *HTI
   * *ELECTRONIC DATA EXISTS **           > *HTE
FONE - PRGT * 555010101
DOCI - FREE TEXT - TCP / SOKOLOV.ANDRII
002.FREE TEXT - TCP / SOKOLOV.ANDRII
003.FREE TEXT - TCP / SOKOLOV.ANDRII
";

            return data;
        }

        /// <summary>
        /// Three header lines, a single data row with a six-decimal rate, and a closing END line;
        /// lines keep their trailing padding.
        /// </summary>
        public static string fzi_1()
        {
            string data =
@"RATES LAST UPDATED 22MAR24  1:03AM                             
             ROUNDING   RATE OF       EFF     DISC    REGION   
CUR CTRY CX RULE  UNIT  EXCHANGE      DATE    DATE     EQU     
CZK  CZ  **  UP  1.0   23.340062     1APR24   OPEN   WORLDWIDE 
END";

            return data;
        }

        /// <summary>
        /// Three rows for one currency and country that differ only in the last column, followed by
        /// END.
        /// </summary>
        public static string fzi_2()
        {
            string data =
@"RATES LAST UPDATED 22MAR24  1:03AM                             
             ROUNDING   RATE OF       EFF     DISC    REGION   
CUR CTRY CX RULE  UNIT  EXCHANGE      DATE    DATE     EQU     
GBP  GB  **  OF  1.0   0.787347      1APR24   OPEN   GB -      
GBP  GB  **  OF  1.0   0.787347      1APR24   OPEN   DOMESTIC  
GBP  GB  **  OF  1.0   0.787347      1APR24   OPEN   WORLDWIDE 
END";

            return data;
        }


        /// <summary>
        /// One currency across several countries, with AE on two rows and UP instead of OF on the
        /// AL row; there is no END line, so the last data row ends the string.
        /// </summary>
        public static string fzi_3()
        {
            string data =
@"RATES LAST UPDATED 22MAR24  1:03AM                             
             ROUNDING   RATE OF       EFF     DISC    REGION   
CUR CTRY CX RULE  UNIT  EXCHANGE      DATE    DATE     EQU     
USD  AE  **  OF  1.0   1.0           1JAN18   OPEN   AE -USTER 
USD  AE  **  OF  1.0   1.0           1JAN18   OPEN   AE -      
USD  AF  **  OF  1.0   1.0           1JAN18   OPEN   WORLDWIDE 
USD  AG  **  OF  1.0   1.0           1JAN18   OPEN   WORLDWIDE 
USD  AI  **  OF  1.0   1.0           1JAN18   OPEN   WORLDWIDE 
USD  AL  **  UP  1.0   1.0           1JAN18   OPEN   AL -      
USD  AO  **  OF  1.0   1.0           1JAN18   OPEN   WORLDWIDE 
USD  AQ  **  OF  1.0   1.0           1JAN18   OPEN   WORLDWIDE 
USD  AR  **  OF  1.0   1.0           1JAN18   OPEN   DOMESTIC  ";

            return data;
        }

        /// <summary>
        /// Mixes 1.0 and 0.01 in the unit column for the same currency; the last row has no
        /// trailing padding and no END line.
        /// </summary>
        public static string fzi_4()
        {
            string data =
@"RATES LAST UPDATED 22MAR24  1:03AM                             
             ROUNDING   RATE OF       EFF     DISC    REGION   
CUR CTRY CX RULE  UNIT  EXCHANGE      DATE    DATE     EQU     
CAD  BE  **  OF  1.0   1.355364      1APR24   OPEN   BE -CA    
CAD  CA  **  OF  0.01  1.355364      1APR24   OPEN   CA -VI    
CAD  CA  **  OF  0.01  1.355364      1APR24   OPEN   DOMESTIC  
CAD  CA  **  OF  0.01  1.355364      1APR24   OPEN   CA -PR    
CAD  CA  **  OF  1.0   1.355364      1APR24   OPEN   WORLDWIDE 
CAD  GU  **  OF  1.0   1.355364      1APR24   OPEN   GU -CA    
CAD  NL  **  OF  1.0   1.355364      1APR24   OPEN   NL -CA    
CAD  PE  **  OF  1.0   1.355364      1APR24   OPEN   PE -CA    
CAD  PH  **  OF  1.0   1.355364      1APR24   OPEN   PH -CA";

            return data;
        }

        /// <summary>
        /// An extra banner line comes before the header, so the header is the second line; names,
        /// segments, an ARNK line and indicator lines share one display.
        /// </summary>
        public static string pnr_2()
        {
            string data =
@"* PNR CONTAINS NDC AIR SEGMENTS-SERVICE VIA SMARTPOINT NDC APP *
67Z5Z4/76 BRQNH N921760 AG 99999992 24NOV
  1.1ROSS/ELENA MRS
 1. AA 6634 Y  10JUN PRGLHR ZK1  1035   1145             MO
         OPERATED BY BRITISH AIRWAYS
 2. AA 6938 Y  10JUN LGWJFK ZK1  1500   1800             MO
         OPERATED BY BRITISH AIRWAYS
 3.    ARNK
** VENDOR LOCATOR DATA EXISTS **       >*VL
** SERVICE INFORMATION EXISTS **       >*SI
** EMAIL ADDRESS EXISTS **             >*EM
FONE-PRGM*555010202";

            return data;
        }
        /// <summary>
        /// First line holds the code, a single letter, a name, country, state and city code;
        /// untagged indented lines continue the DA entry.
        /// </summary>
        public static string airportDecode_jfk()
        {
            string data =
@"JFK A  JOHN F KENNEDY INTL       US NY     NYC 
  *N    NEW YORK                   US NY
  AS    TELE NO   :  1 718 244 4444
  BA    LOCATION  : 12MLS/20KMS SE OF NEW YORK CITY
  DA    THE CITY RECORD INFORMATION IS NO LONGER MAINTAINED
        IN GALILEO. PLEASE REFER TO THE AIRPORT WEBSITE
        FOR AIRPORT INFORMATION.
        HTTP://WWW.PANYNJ.GOV/AIRPORTS/JFK.HTML
  ZZ    DATE LAST UPDATE: 11AUG15";

            return data;
        }

        /// <summary>
        /// Same layout, with a longer DA entry whose continuation lines start with a colon, and a
        /// closing line break.
        /// </summary>
        public static string airportDecode_cdg()
        {
            string data =
@"CDG A  CHARLES DE GAULLE         FR        PAR 
  *N    PARIS                      FR   
  AS    TELE NO   :  33 1.48.62.22.80
  BA    LOCATION  : 14MLS/23KMS NE OF PARIS
  DA    TRANSPORT : TAXI: EUR33.54 
                  : BUS: ROISSYBUS, OPERATES 0600-2300 
                  : EVERY 15MINS, EUR7.62, JOURNEY 
                  : TIME 15MINS
                  : CAR: AIR FRANCE SERVICE, OPERATES
                  : 0550-2300 EVERY 12-20MINS, 
                  : EUR9.91, JOURNEY TIME 40MINS 
                  : RAIL: RER LINE B SNCF TRAIN & ADP
                  : SHUTTLE BUS, OPERATES 0500-2359
";

            return data;
        }

        /// <summary>
        /// Short form with a different letter after the code, an extra AP line, and no state or
        /// city code on the first line.
        /// </summary>
        public static string airportDecode_prg()
        {
            string data =
@"PRG M  PRAGUE                    CZ            
  *N    PRAGUE                     CZ   
  AP    VACLAV HAVEL AIRPORT       CZ   
";

            return data;
        }


        /// <summary>
        /// A marker line, a currency code run into an amount with no space, then space-separated
        /// entries of digits followed by a two-letter code, ending in a trailing space.
        /// </summary>
        public static string taxes()
        {
            string data =
@"*TAXES ONLY*
CZK2334 
697CZ 596UB 518US 90XA 164XY 163YC 3481YR ";

            return data;
        }

        /// <summary>
        /// Fill-in screen where dot runs stand for empty fields and @ is what Galileo.issueCommand
        /// writes for each &lt;PILLOW/&gt; tag; two flight rows, a final city line without flight
        /// data, then fare, eight tax, total and FC fields.
        /// </summary>
        public static string fbc_1()
        {
            string data =
@"FBC
P01 KOVARIK/PAVEL MR *ADT                               01 OF 01
X CTY CX FLT CL DATE  TIME ST FB  / TD        NVB   NVA   BG 
. PRG OK 760  Q 12JAN 1225 OK @.............. ..... ..... CHK  1
O CDG OK 767  Q 18JAN 2015 OK @.............. ..... ..... CHK  2
. PRG
FARE @../.......... EQ .../.......... ROE @...........
TAX     1 ......../.. 2 ......../.. 3 ......../.. 4 ......../..
        5 ......../.. 6 ......../.. 7 ......../.. 8 ......../..
TTL (INC TAX)     @.........                           
FC
@............................................................
.............................................................
.............................................................
.............................................................
";

            return data;
        }


        /// <summary>
        /// Same layout, but the flight field runs the carrier code into its digits, the passenger
        /// line reads 01 OF 15, and there is no closing line break.
        /// </summary>
        public static string fbc_2()
        {
            string data =
@"FBC
P01 SANTOS/BEATRIZMRS *ADT                              01 OF 15
X CTY CX FLT CL DATE  TIME ST FB  / TD        NVB   NVA   BG 
. LIS TP1615  G 03MAY 0930 OK @.............. ..... ..... CHK  1
O FNC TP1664  G 07MAY 1900 OK @.............. ..... ..... CHK  2
. LIS
FARE @../.......... EQ .../.......... ROE @...........
TAX     1 ......../.. 2 ......../.. 3 ......../.. 4 ......../..
        5 ......../.. 6 ......../.. 7 ......../.. 8 ......../..
TTL (INC TAX)     @.........                           
FC
@............................................................
.............................................................
.............................................................
.............................................................";

            return data;
        }

        /// <summary>
        /// Eight flight rows whose first column mixes ., O and X and whose baggage column varies,
        /// including ... placeholders; there is no closing city line and no fare section.
        /// </summary>
        public static string fbc_3()
        {
            string data =
@"FBC
P01 KOVARIK/PAVEL MR *ADT                               01 OF 01
X CTY CX FLT CL DATE  TIME ST FB  / TD        NVB   NVA   BG 
. PRG OK 111  Q 12JAN 1225 OK @.............. ..... ..... CHK  1
O CDG OK 222  Q 12JAN 1225 OK @.............. ..... ..... 2PC  2
O JFK OK 333  Q 12JAN 1225 OK @.............. ..... ..... ...  3
. ATL OK 444  Q 12JAN 1225 OK @.............. ..... ..... CHK  4
. LHR OK 555  Q 12JAN 1225 OK @.............. ..... ..... ...  5
X ORY OK 666  Q 12JAN 1225 OK @.............. ..... ..... 22K  6
. SXF OK 777  Q 12JAN 1225 OK @.............. ..... ..... CHK  7
. PRG OK 888  Q 12JAN 1225 OK @.............. ..... ..... CHK  8
";

            return data;
        }
    }
}
