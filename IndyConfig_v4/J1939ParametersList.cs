/*
 * Loads parameter records (PGN, position, length, coefficient, offset, name) from
 * "j1939_params.xml" in the working directory into one static list shared by the program.
 * InitParamsList must run before ParamsList is read. Any load error is swallowed, so the list
 * stays null until a load succeeds, and a failed reload keeps the earlier list.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace IndyConfig_v4
{
    public class J1939ParametersList
    {
        public class J1939Parameter
        {
            public int PGN { get; set; }
            public int Position { get; set; }
            public int Length { get; set; }
            public float Coefficient { get; set; }
            public float Offset { get; set; }
            public string Name { get; set; }
        }

        private static List<J1939Parameter> _paramsList;
        /// <summary>
        /// Checks for null so callers can ask for a count before a successful load and get 0.
        /// </summary>
        public static int ParamsCount { get { if (_paramsList != null) return _paramsList.Count; else return 0; } }
        public static List<J1939Parameter> ParamsList { get { return _paramsList; } }

        public static void InitParamsList()
        {
            try
            {
                XmlSerializer formatter = new XmlSerializer(typeof(List<J1939Parameter>));
                using (Stream stream = File.OpenRead("j1939_params.xml"))
                    _paramsList = formatter.Deserialize(stream) as List<J1939Parameter>;
            }
            catch
            {

            }
        }

    }
}
