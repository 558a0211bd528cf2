/*
 * Reads polygon definitions from an ini-style map logic file and returns them as MapScalePoly
 * objects in an ArrayList. The file text is loaded with Helper.OpenIniFast, and each later
 * ReadIniFast call reads that loaded content. The MAIN section gives the polygon count and the
 * scene origin. Each LogicalPoly<i> section gives a name, a vertex count and Vertex<j> entries.
 * Every vertex is stored twice: once as converted logical coordinates and once as a fraction of
 * the given map area.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

namespace GameDesignerToolsHelper
{
    /// <summary>
    /// 地图逻辑多边形文件读取器(1.1.2)
    /// </summary>
    public class MapLogicalPolyReader
    {
        public static ArrayList GetMapPolyArr(string maplogicalFilePath, float fTotalWidth, float fTotalHeight, float fStartX, float fStartY)
        {
            ArrayList arrMapPoly = null;

            try
            {
                // 转码成UNICODE，为了让IniFile支持中文内容
                string str = Helper.ReadFile(maplogicalFilePath);
                // Encoding and decoding use matching code pages, so text that the default code
                // page can represent comes back unchanged.
                byte[] sb = System.Text.Encoding.Default.GetBytes(str);
                sb = System.Text.Encoding.Convert(System.Text.Encoding.Default, System.Text.Encoding.Unicode, sb);
                char[] mc = System.Text.Encoding.Unicode.GetChars(sb);
                str = new string(mc);

                // open file
                Helper.OpenIniFast(str);


                //int
                int numLogicalPolys = Convert.ToInt32(Helper.ReadIniFast("MAIN", "NumLogicalPoly"));
                float xStart = Convert.ToSingle(Helper.ReadIniFast("MAIN", "LogicalSceneXStart"));
                float yStart = Convert.ToSingle(Helper.ReadIniFast("MAIN", "LogicalSceneZStart"));

                string uniqueName = string.Empty;
                string vertexStr = string.Empty;
                int numVertex = 0;
                string polyName = string.Empty;


                //arr
                arrMapPoly = new ArrayList();

                for (int i = 0; i < numLogicalPolys; ++i)
                {

                    // key
                    uniqueName = string.Format("LogicalPoly{0}", i);
                    numVertex = Convert.ToInt32(Helper.ReadIniFast(uniqueName, "NumVectex"));

                    // polyname
                    polyName = Helper.ReadIniFast(uniqueName,"szPolyName");

                    // vectexs
                    MapScalePoly mapPoly = new MapScalePoly();
                    mapPoly.Name = polyName;

                    // get polygon vectexs
                    string sValue = string.Empty;
                    string vertexKey = string.Empty;
                    for (int j = 0; j < numVertex; ++j)
                    {
                        vertexKey = string.Format("Vertex{0}", j);
                        sValue = Helper.ReadIniFast(uniqueName, vertexKey);

                        string[] temp = sValue.Split(',');

                        fPoint2d vPos = new fPoint2d();

                        // Only the first and third components are used. For example, a first
                        // component of 1050 with xStart 50 gives (1050 - 50) / 50 * 32 = 640.
                        vPos.fX = (Convert.ToSingle(temp[0]) - xStart) / 50 * 32;
                        vPos.fY = (Convert.ToSingle(temp[2]) - yStart) / 50 * 32;

                        fPoint2d vPosScale = new fPoint2d();
                        // The scaled x is the offset from fStartX divided by the width. The scaled
                        // y is flipped: with fStartY 0 and height 2560, a logical y of 1280 gives
                        // 0.5 and a logical y of 0 gives 1.
                        vPosScale.fX = (vPos.fX - fStartX) / fTotalWidth;
                        vPosScale.fY = (fTotalHeight - (vPos.fY - fStartY)) / fTotalHeight;

                        mapPoly.AddScaleVectex(vPosScale);
                        mapPoly.AddLogicalVectex(vPos);
                    }

                    // push to array
                    arrMapPoly.Add(mapPoly);
                }
            }
            catch (Exception exp)
            {
                // On any failure the message is shown. The method then returns null if the MAIN
                // values failed to read, or the polygons read so far if a later section failed.
                MessageBox.Show(exp.Message);
            }

            return arrMapPoly;
        }
    }
}
