using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;

namespace DxfPosConverter.Tests
{
    /// <summary>
    /// Writes small DXF files: a header with $EXTMIN, a BLOCKS and an ENTITIES section.
    /// </summary>
    internal static class Dxf
    {
        /// <summary>An entity or block item: "  0", its name, then code and value pairs.</summary>
        public static string E(string p_strName, params object[] p_arrPairs)
        {
            StringBuilder sb = new StringBuilder("  0\n" + p_strName + "\n");
            for (int i = 0; i < p_arrPairs.Length; i += 2)
            {
                sb.Append(p_arrPairs[i].ToString().PadLeft(3) + "\n" + Convert.ToString(p_arrPairs[i + 1], System.Globalization.CultureInfo.InvariantCulture) + "\n");
            }
            return sb.ToString();
        }

        public static string Block(string p_strName, double p_dBaseX, double p_dBaseY, params string[] p_arrItems)
        {
            return E("BLOCK", 2, p_strName, 10, p_dBaseX, 20, p_dBaseY) + string.Concat(p_arrItems) + E("ENDBLK");
        }

        /// <summary>Writes the file and returns its path; p_bExtMin false leaves out $EXTMIN.</summary>
        public static string Write(string p_strBlocks, string p_strEntities, bool p_bExtMin = true, string p_strExt = ".dxf")
        {
            string strHeader = E("SECTION", 2, "HEADER") + (p_bExtMin ? "  9\n$EXTMIN\n 10\n0.0\n 20\n0.0\n" : "  9\n$ACADVER\n  1\nAC1015\n") + E("ENDSEC");
            string strText = strHeader + E("SECTION", 2, "BLOCKS") + p_strBlocks + E("ENDSEC")
                + E("SECTION", 2, "ENTITIES") + p_strEntities + E("ENDSEC") + E("EOF");
            string strPath = Path.Combine(Path.GetTempPath(), "dxfpos_" + Guid.NewGuid().ToString("N") + p_strExt);
            File.WriteAllText(strPath, strText.Replace("\n", "\r\n"), Encoding.ASCII);
            return strPath;
        }

        /// <summary>A drawing of a few entities with a block: the one the job tests open.</summary>
        public static string Sample()
        {
            return Write(Block("PIN", 0, 0, E("LINE", 10, 0, 20, 0, 11, 0, 21, 10)),
                E("LINE", 10, 0, 20, 0, 11, 100, 21, 0)
                + E("CIRCLE", 10, 50, 20, 50, 40, 10)
                + E("INSERT", 2, "PIN", 10, 200, 20, 0, 50, 90)
                + E("TEXT", 10, 5, 20, 5, 1, "note"));
        }

        /// <summary>The entities of a type in Common.g_arrDxfData.</summary>
        public static Common.GraphicData[] Of(ArrayList p_arrData, Common.GraphicType p_Type)
        {
            return p_arrData.Cast<Common.GraphicData>().Where(g => g.Type == p_Type).ToArray();
        }
    }
}
