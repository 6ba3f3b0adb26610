/*
 * Reads the drawing entities of a DXF text file into GraphicData records and keeps the shared
 * state the converter works on: the loaded entities, the position points and the selection slots.
 * ReadDxf loads every line and takes a drawing offset from the header's $EXTMIN. It then gathers
 * the BLOCK definitions and flattens nested block references through CompBlockData and
 * SetBlockData. Next it turns each ENTITIES record into GraphicData, and for every INSERT it
 * places the block's contents with GetOffsetData. All parsing walks one list of lines with a
 * shared index: SearchToTarget, the GetAttrData overloads and the vertex readers each move that
 * index past what they consume, so group codes are found only in the order they are asked for.
 * Small helpers give the hit square around a point and reset the selection slots, and Project with
 * ProjectBinder describes what a saved project holds and which types may be rebuilt from it.
 */
namespace DxfPosConverter
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// 共有関数・変数・定数・enum・自作クラス
    /// </summary>
    public class Common
    {
        #region 定数宣言

            /// <summary>
            /// Half the side of the square that GetRelRectangle returns and IsPointContain tests
            /// against. With 4.5 the square spans 9 units, in the same units as the points passed
            /// to those two methods.
            /// </summary>
            public static float D_POINT_RADIUS = 4.5f;

            /// <summary>
            /// Length of g_arrSelPoint and the bound that ClearSelPoint walks, so it caps how many
            /// selection slots exist.
            /// </summary>
            public static int D_POS_MAX = 3000;

            /// <summary>
            /// タイトルバー文字列
            /// </summary>
            public static string D_DLG_TITLE = "DXF→Pos Converter";

            /// <summary>
            /// 除外コマンドリスト
            /// </summary>
            public static string D_EXCLUSION_CMD_FILE = "DxfExclusionCmdList.txt";

            /// <summary>
            /// 取扱説明書
            /// </summary>
            public static string D_HELP_FILE = "DxfPosConverter取扱説明書.pdf";

        #endregion

        #region enum定義

            /// <summary>
            /// DXFの図形属性を定義
            /// </summary>
            public enum GraphicType
            {
                /// <summary>
                /// NON is -1, so the members after it are numbered from 0 in order: LINE is 0 and
                /// ELLIPSE is 8. ReadDxf uses NON to mean that no entity name has been seen yet.
                /// Binary serialization stores an enum as its number, so reordering or inserting
                /// members changes how stored GraphicData types read back.
                /// </summary>
                NON = -1,
                LINE,               //直線
                POINT,              //点
                ARC,                //円弧
                CIRCLE,             //円
                POLYLINE,           //ポリライン(polyline)
                LWPOLYLINE,         //ポリライン(lwpolyline)
                SPLINE,             //スプライン
                INSERT,             //ブロック
                ELLIPSE,            //楕円
            }

            /// <summary>
            /// 共有ファイル
            /// </summary>
            public enum FileType
            {
                /// <summary>
                /// With NON at -1, DXF is 0 and DAT is 1.
                /// </summary>
                NON = -1,
                DXF,                //DXFファイル
                DAT                 //位置決めファイル
            }

            /// <summary>
            /// グループコードの要否
            /// </summary>
             public enum GrpCordType
             {
                 /// <summary>
                 /// Tells GetAttrData what a missing group code means. With NEED the read fails and
                 /// the record is dropped. With NONEED the read still succeeds and the value is
                 /// left empty or 0; INSERT uses this for its optional rotation code 50.
                 /// </summary>
                 NEED,
                 NONEED
             }

        #endregion

        #region 共有変数宣言
            /// <summary>
            /// DXF画面座標データ格納
            /// </summary>
            public static ArrayList g_arrDxfData = new ArrayList();

            /// <summary>
            /// 位置決め座標格納
            /// </summary>
            public static ArrayList g_arrPosPoint = new ArrayList();

            /// <summary>
            /// DXF除外コマンド一覧
            /// </summary>
            public static ArrayList g_arrDxfExclusionCmd = new ArrayList();

            /// <summary>
            /// 位置決め描画インデックス一覧
            /// </summary>
            public static int[] g_arrSelPoint = new int[D_POS_MAX];

            public static ArrayList g_arrHighLightIdx = new ArrayList();

            /// <summary>
            /// DXFファイルパス
            /// </summary>
            public static string g_strFilePath = "";

            /// <summary>
            /// DXF画像・原点座標
            /// </summary>
            public static PointF g_ptCenter = new PointF();

            /// <summary>
            /// DXF画像最大座標
            /// </summary>
            public static PointF g_ptExtension = new PointF();

            /// <summary>
            /// 最後に選択されたDXF上の点
            /// </summary>
            public static int g_nDxfLastPointIdx = -1;

            /// <summary>
            /// ReadDxf sets this to false after a successful load, and a failed load leaves it as
            /// it was.
            /// </summary>
            public static bool g_bEdit = false;

        #endregion

        #region クラス定義
            /// <summary>
            /// A snapshot of the shared lists and points that can be written to a project file and
            /// read back. ProjectBinder rebuilds only the types it lists, so any new type stored
            /// under these properties, including inside the ArrayLists, has to be added there as
            /// well.
            /// </summary>
            [Serializable]
            public class Project
            {
                public ArrayList DxfData { get; set; }
                public ArrayList PosPoint { get; set; }
                public int[] SelPoint { get; set; }
                public PointF CenterPt { get; set; }
                public int DxfLastIdx { get; set; }
                public PointF OffsetPt { get; set; }
            }

            /// <summary>
            /// プロジェクトファイルの読み込みで、Projectが保存する型だけを復元するバインダ
            /// </summary>
            public class ProjectBinder : SerializationBinder
            {
                /// <summary>
                /// Matches the incoming type name against the full names of a fixed set of types
                /// and ignores the assembly name. For example, 'System.Collections.ArrayList'
                /// resolves to ArrayList and 'System.Int32[]' to int[]. Any name outside the set,
                /// including other types declared here such as BlockData, ends in a
                /// SerializationException that carries the name.
                /// </summary>
                public override Type BindToType(string assemblyName, string typeName)
                {
                    foreach (Type type in new Type[] { typeof(Project), typeof(GraphicData), typeof(Vertex), typeof(GraphicType), typeof(ArrayList), typeof(PointF), typeof(int[]) })
                    {
                        if (type.FullName == typeName)
                        {
                            return type;
                        }
                    }
                    throw new SerializationException("プロジェクトファイルに読み込めない型が含まれています。\n\n" + typeName);
                }
            }
    
            /// <summary>
            /// 図形データを格納するクラス
            /// </summary>
            [Serializable]
            public class GraphicData
            {
                /// <summary>
                /// Which fields are filled depends on Type. LINE uses the start and end points, and
                /// POINT uses the start point. ARC uses the start point as centre, dRadius, and the
                /// start and end angles in degrees as in the file. CIRCLE uses the centre and
                /// radius. ELLIPSE keeps the centre in the start point, the major-axis end in the
                /// end point, the axis ratio in dRadius and the parameters in the angles, with
                /// computed outline points in arrVertex. The polyline and spline kinds use
                /// arrVertex, and INSERT uses strBlockName, the start point and dRotate.
                /// </summary>
                public GraphicType Type = GraphicType.NON;                      //図形属性
                /// <summary>
                /// A coordinate field that an entity kind does not use keeps -1. A field whose
                /// group code was searched for but is missing becomes 0, because GetAttrData writes
                /// 0 before it searches.
                /// </summary>
                public double dStartX = -1;                                     //開始位置X
                public double dStartY = -1;                                     //開始位置Y
                public double dEndX = -1;                                       //終端位置X
                public double dEndY = -1;                                       //終端位置Y
                public double dRadius = -1;                                     //半径
                public double dStartAngle = -1;                                 //開始角度
                public double dEndAngle = -1;                                   //終了角度
                /// <summary>
                /// Only the LWPOLYLINE and SPLINE readers set this, from bit 1 of group code 70.
                /// POLYLINE records leave it false.
                /// </summary>
                public bool bClose = false;                                     //始点と終点を繋げるか否か
                /// <summary>
                /// Holds Vertex objects: polyline and spline points taken from the file or, for
                /// ELLIPSE, points computed along the outline.
                /// </summary>
                public ArrayList arrVertex = new ArrayList();                   //頂点情報格納用
                public string strBlockName = "";                                //ブロック名格納
                /// <summary>
                /// Degrees from group code 50 of an INSERT, or 0 when that code is absent.
                /// </summary>
                public double dRotate = 0;                                      //ブロック回転角度

                /// <summary>
                /// 原点を移動させた図形データを返す。
                /// </summary>
                /// <param name="p_dOffsetX">原点座標X</param>
                /// <param name="p_dOffsetY">原点座標Y</param>
                /// <param name="p_dRotate">ブロック回転角度</param>
                /// <param name="p_dBaseX">ブロック原点座標X</param>
                /// <param name="p_dBaseY">ブロック原点座標Y</param>
                /// <returns name="GraphicData">原点を移動させたデータ</returns>
                public object GetOffsetData(double p_dOffsetX, double p_dOffsetY, double p_dRotate, double p_dBaseX, double p_dBaseY)
                {
                    // 指定した座標を原点とする回転処理を加えた結果を返す。
                    GraphicData buf = new GraphicData();
                    // The point is moved so the block base sits at the origin, rotated about it by
                    // p_dRotate degrees, then shifted to the insertion point. For example, start
                    // (12, 5) with base (10, 5), rotation 90 and insertion (100, 200) becomes (2,
                    // 0), then (0, 2), then (100, 202) up to rounding.
                    double bufStartX = this.dStartX - p_dBaseX;
                    double bufStartY = this.dStartY - p_dBaseY;
                    double bufEndX = this.dEndX - p_dBaseX;
                    double bufEndY = this.dEndY - p_dBaseY;

                    double dRadian = Math.PI * p_dRotate / 180;

                    // Only the returned copy is rotated and moved; this instance stays as read, so
                    // the block definition can be inserted again. The copy gets the rotated
                    // position plus the insertion point (p_dOffsetX, p_dOffsetY), so the block
                    // base lands on the insertion point.
                    buf.Type = this.Type;
                    buf.dStartX = bufStartX * Math.Cos(dRadian) - bufStartY * Math.Sin(dRadian) + p_dOffsetX;
                    buf.dStartY = bufStartX * Math.Sin(dRadian) + bufStartY * Math.Cos(dRadian) + p_dOffsetY;
                    buf.dEndX = bufEndX * Math.Cos(dRadian) - bufEndY * Math.Sin(dRadian) + p_dOffsetX;
                    buf.dEndY = bufEndX * Math.Sin(dRadian) + bufEndY * Math.Cos(dRadian) + p_dOffsetY;
                    // The radius is copied unchanged because no scale is applied. The rotation is
                    // added to both angles, so an ARC from 0 to 90 inserted with rotation 90 runs
                    // from 90 to 180.
                    buf.dRadius = this.dRadius;
                    buf.dStartAngle = this.dStartAngle + p_dRotate;
                    buf.dEndAngle = this.dEndAngle + p_dRotate;
                    buf.bClose = this.bClose;
                    buf.strBlockName = this.strBlockName;
                    // dRotate is copied from this record as it is; it is not combined with
                    // p_dRotate.
                    buf.dRotate = this.dRotate;
                    // Every vertex, including the computed points of an ELLIPSE, goes through the
                    // same transform with the same arguments and becomes a new Vertex.
                    for (int i = 0; i < this.arrVertex.Count; i++)
                    {
                        Vertex data = (Vertex)this.arrVertex[i];
                        buf.arrVertex.Add(data.GetOffsetData(p_dOffsetX, p_dOffsetY, p_dRotate, p_dBaseX, p_dBaseY));
                    }

                    return buf;
                }

               
            }

            /// <summary>
            /// ポリラインの頂点データを格納するクラス
            /// </summary>
            [Serializable]
            public class Vertex
            {
                public double dX = -1;              //X座標
                public double dY = -1;              //Y座標
                /// <summary>
                /// None of the readers here set dZ, so vertices they build keep -1.
                /// </summary>
                public double dZ = -1;              //Z座標
                /// <summary>
                /// Set from group code 42, which only the LWPOLYLINE reader reads; vertices from
                /// other readers keep 0.
                /// </summary>
                public double dBulge = 0;           //補間データ

                /// <summary>
                /// 原点を移動させた頂点データを返す。
                /// </summary>
                /// <param name="p_dOffsetX">原点座標X</param>
                /// <param name="p_dOffsetY">原点座標Y</param>
                /// <param name="p_dRotate">ブロック回転角度</param>
                /// <param name="p_dBaseX">ブロック原点座標X</param>
                /// <param name="p_dBaseY">ブロック原点座標Y</param>
                /// <returns>原点を移動させたデータ</returns>
                public object GetOffsetData(double p_dOffsetX, double p_dOffsetY, double p_dRotate, double p_dBaseX, double p_dBaseY)
                {
                    // Same transform as GraphicData.GetOffsetData. This vertex stays as read, and
                    // only the returned copy is rotated and moved.
                    Vertex buf = new Vertex();
                    double bufX = this.dX - p_dBaseX;
                    double bufY = this.dY - p_dBaseY;

                    double dRadian = Math.PI * p_dRotate / 180;

                    buf.dX = bufX * Math.Cos(dRadian) - bufY * Math.Sin(dRadian) + p_dOffsetX;
                    buf.dY = bufX * Math.Sin(dRadian) + bufY * Math.Cos(dRadian) + p_dOffsetY;
                    // Only X and Y move; dZ and the bulge are copied as they are.
                    buf.dZ = this.dZ;
                    buf.dBulge = this.dBulge;

                    return buf;
                }
            }

            /// <summary>
            /// ブロックを格納
            /// </summary>
            public class BlockData
            {
                /// <summary>
                /// Filled by ReadDxf from a BLOCK record: the name comes from code 2 and the base
                /// point from codes 10 and 20. GetOffsetData subtracts the base point before
                /// rotating. CompBlockData later appends the placed contents of nested INSERTs to
                /// arrGraphicData.
                /// </summary>
                public string strBlockName = "";                        //ブロック名
                public double dBaseX = -1;                              //ブロックのベースX
                public double dBaseY = -1;                              //ブロックのベースY
                public ArrayList arrGraphicData = new ArrayList();      //ブロック内グラフィック
            }

            #endregion

        #region 関数定義
        /// <summary>
        ///指定ファイルパスのDXFから座標情報を読み込む
        /// </summary>
        /// <param name="p_strFilePath">ファイルパス</param>
        /// <param name="p_arrData">座標データ格納用配列</param>
        /// <param name="p_strErr">エラーメッセージ格納用</param>
        /// <param name="p_ptOffset">原点移動格納用</param>
        /// <returns> true: 読込完了, false: 読込失敗</returns>
        public static bool ReadDxf(string p_strFilePath, ArrayList p_arrData, ref string p_strErr, ref string p_strExclusionCmd, ref PointF p_ptOffset)
        {
            // Becomes true only at the end, and only when at least one entity was read.
            bool bOk = false;
            // p_strErr receives the message of an exception raised while reading lines, and
            // parsing still goes on with the lines read up to then. p_strExclusionCmd collects
            // each line found in g_arrDxfExclusionCmd, once per name, with one name per line.
            p_strErr = "";
            p_strExclusionCmd = "";
            // The entities are read into a new list and handed over only on success, so a failed
            // read leaves the caller's list holding the previous drawing.
            ArrayList arrResult = p_arrData;
            p_arrData = new ArrayList();

            // When the file is missing, all parsing is skipped and the method reaches the end with
            // an empty list, so it returns false with no message.
            if (File.Exists(p_strFilePath))
            {
                // Lines are decoded with the Shift_JIS code page.
                StreamReader sr = new StreamReader(p_strFilePath, Encoding.GetEncoding("Shift_JIS"));
                ArrayList arrReadLine = new ArrayList();

                try
                {
                    // ファイル内容をarrReadLineに格納
                    while (0 < sr.Peek())
                    {
                        // Every line, group codes and values alike, becomes one string element, so
                        // a code and its value sit at consecutive indexes.
                        arrReadLine.Add(sr.ReadLine());
                    }
                }
                catch (Exception ex)
                {
                    p_strErr = ex.Message;
                }
                finally
                {
                    // Closed in finally so the file is released even when a read throws.
                    sr.Close();
                }

                // 現在読込中の行番号を1とする
                int nReadIdx = 1;
                // Holds every BLOCK definition found, in file order. INSERT records are resolved
                // against it by name.
                ArrayList arrBlock = new ArrayList();

                // $EXTMINが見つかったらGRP1とGRP2を読み込む
                bool bEXTMIN = false;
                // The search starts at index 1 so that the opening '  0' line is not taken as the
                // end marker. $EXTMIN must then appear before the next '  0' line, which in a
                // normal file is the one that closes the HEADER section.
                if (SearchToTarget(arrReadLine, ref nReadIdx, "$EXTMIN", "  0"))
                {
                    double dEXTMIN_X = 0;
                    double dEXTMIN_Y = 0;

                    // The 10 and 20 values must follow $EXTMIN before any '  0' line, or the
                    // header counts as invalid.
                    if (GetAttrData(arrReadLine, ref nReadIdx, " 10", ref dEXTMIN_X, "  0", GrpCordType.NEED) &&
                        GetAttrData(arrReadLine, ref nReadIdx, " 20", ref dEXTMIN_Y, "  0", GrpCordType.NEED))
                    {
                        // The offset is the negated minimum corner: $EXTMIN (12.5, -3) gives
                        // (-12.5, 3), which brings that corner to the origin when it is added.
                        p_ptOffset.X = (float)(-1 * dEXTMIN_X);
                        p_ptOffset.Y = (float)(-1 * dEXTMIN_Y);
                        bEXTMIN = true;
                    }
                }

                // $EXTMINが見つからなかったら
                if (!bEXTMIN)
                {
                    // Without $EXTMIN the read stops here, before any entity is parsed, and the
                    // caller's list is left untouched.
                    MessageBox.Show("DXFファイルのフォーマットが不正です。");
                    return false;
                }

                // ブロック取得
                do
                {
                    string strReadValue = arrReadLine[nReadIdx].ToString();
                    nReadIdx += 1;

                    // A line reading exactly BLOCK starts a definition wherever it appears,
                    // because this scan walks every line of the file.
                    if (strReadValue == "BLOCK")
                    {
                        BlockData block = new BlockData();

                        // Reads the name, then base X and Y, each searched forward only until the
                        // next '  0' line. If any of them is missing the BLOCK is dropped, and
                        // scanning goes on from where the search stopped.
                        if (GetAttrData(arrReadLine, ref nReadIdx, "  2", ref block.strBlockName, "  0", GrpCordType.NEED) &&
                            GetAttrData(arrReadLine, ref nReadIdx, " 10", ref block.dBaseX, "  0", GrpCordType.NEED) &&
                            GetAttrData(arrReadLine, ref nReadIdx, " 20", ref block.dBaseY, "  0", GrpCordType.NEED))
                        {
                            string strCur = "";

                            //ブロック内の内容を取得
                            do
                            {
                                // Reset for each entity, so the loop below reads lines until it
                                // meets an entity name, ENDBLK, or the end of the lines.
                                GraphicType bGraphic = GraphicType.NON;

                                do
                                {
                                    strCur = arrReadLine[nReadIdx].ToString();
                                    nReadIdx += 1;

                                    // 図形属性を示すComment
                                    switch (strCur)
                                    {
                                        // A recognised name sets bGraphic and ends the loop. Any
                                        // other line, value lines included, is passed over.
                                        case "LINE":
                                            bGraphic = GraphicType.LINE;
                                            break;

                                        case "POINT":
                                            bGraphic = GraphicType.POINT;
                                            break;

                                        case "ARC":
                                            bGraphic = GraphicType.ARC;
                                            break;

                                        case "CIRCLE":
                                            bGraphic = GraphicType.CIRCLE;
                                            break;

                                        case "POLYLINE":
                                            bGraphic = GraphicType.POLYLINE;
                                            break;

                                        case "LWPOLYLINE":
                                            bGraphic = GraphicType.LWPOLYLINE;
                                            break;

                                        case "SPLINE":
                                            bGraphic = GraphicType.SPLINE;
                                            break;

                                        case "INSERT":
                                            bGraphic = GraphicType.INSERT;
                                            break;

                                        case "ELLIPSE":
                                            bGraphic = GraphicType.ELLIPSE;
                                            break;
                                    }

                                    // 除外コマンド検出
                                    if (g_arrDxfExclusionCmd.Contains(strCur) && !("\n" + p_strExclusionCmd).Contains("\n" + strCur + "\n"))
                                    {
                                        // p_strExclusionCmd holds each reported name followed by a
                                        // newline. Putting a newline in front of the whole string
                                        // lets the first name match too: with 'HATCH\n' already
                                        // stored, the test for '\nHATCH\n' finds it and HATCH is
                                        // not added again.
                                        p_strExclusionCmd += strCur + "\n";
                                    }
                                }
                                while (bGraphic == GraphicType.NON && nReadIdx < arrReadLine.Count && strCur != "ENDBLK");

                                // When the loop ended on ENDBLK or ran out of lines without
                                // finding a name, nothing is added, and the outer loop checks
                                // whether the block is finished.
                                if (bGraphic != GraphicType.NON)
                                {
                                    GraphicData data = new GraphicData();

                                    data.Type = bGraphic;

                                    switch (bGraphic)
                                    {
                                        // LINE
                                        case GraphicType.LINE:
                                            // Codes are found only in the order asked, and each
                                            // search stops at the next '  0' line. When a code is
                                            // missing, the || skips the later reads and the record
                                            // is dropped. The failed search has already consumed
                                            // that '  0' line, so the index sits on the next
                                            // entity's name and that entity is still read.
                                            if (!GetAttrData(arrReadLine, ref nReadIdx, " 10", ref data.dStartX, "  0", GrpCordType.NEED) ||
                                                !GetAttrData(arrReadLine, ref nReadIdx, " 20", ref data.dStartY, "  0", GrpCordType.NEED) ||
                                                !GetAttrData(arrReadLine, ref nReadIdx, " 11", ref data.dEndX, "  0", GrpCordType.NEED) ||
                                                !GetAttrData(arrReadLine, ref nReadIdx, " 21", ref data.dEndY, "  0", GrpCordType.NEED))
                                            {
                                                break;
                                            }
                                            block.arrGraphicData.Add(data);
                                            break;

                                        // POINT
                                        case GraphicType.POINT:
                                            if (!GetAttrData(arrReadLine, ref nReadIdx, " 10", ref data.dStartX, "  0", GrpCordType.NEED) ||
                                                !GetAttrData(arrReadLine, ref nReadIdx, " 20", ref data.dStartY, "  0", GrpCordType.NEED))
                                            {
                                                break;
                                            }
                                            block.arrGraphicData.Add(data);
                                            break;

                                        // ARC
                                        case GraphicType.ARC:

                                            if (!GetAttrData(arrReadLine, ref nReadIdx, " 10", ref data.dStartX, "  0", GrpCordType.NEED) ||
                                                !GetAttrData(arrReadLine, ref nReadIdx, " 20", ref data.dStartY, "  0", GrpCordType.NEED) ||
                                                !GetAttrData(arrReadLine, ref nReadIdx, " 40", ref data.dRadius, "  0", GrpCordType.NEED) ||
                                                !GetAttrData(arrReadLine, ref nReadIdx, " 50", ref data.dStartAngle, "  0", GrpCordType.NEED) ||
                                                !GetAttrData(arrReadLine, ref nReadIdx, " 51", ref data.dEndAngle, "  0", GrpCordType.NEED))
                                            {
                                                break;
                                            }
                                            block.arrGraphicData.Add(data);
                                            break;

                                        // CIRCLE
                                        case GraphicType.CIRCLE:
                                            if (!GetAttrData(arrReadLine, ref nReadIdx, " 10", ref data.dStartX, "  0", GrpCordType.NEED) ||
                                                !GetAttrData(arrReadLine, ref nReadIdx, " 20", ref data.dStartY, "  0", GrpCordType.NEED) ||
                                                !GetAttrData(arrReadLine, ref nReadIdx, " 40", ref data.dRadius, "  0", GrpCordType.NEED))
                                            {
                                                break;
                                            }
                                            block.arrGraphicData.Add(data);
                                            break;

                                        // POLYLINE
                                        case GraphicType.POLYLINE:
                                            // A POLYLINE's vertices are separate VERTEX records
                                            // read up to SEQEND, so the index ends past all of
                                            // them.
                                            if (!GetPolylineVertex(arrReadLine, ref nReadIdx, data.arrVertex))
                                            {
                                                break;
                                            }
                                            block.arrGraphicData.Add(data);
                                            break;

                                        // LWPOLYLINE
                                        case GraphicType.LWPOLYLINE:
                                            if (!GetLwPolylineVertex(arrReadLine, ref nReadIdx, data.arrVertex, ref data.bClose))
                                            {
                                                break;
                                            }
                                            block.arrGraphicData.Add(data);
                                            break;

                                        // SPLINE
                                        case GraphicType.SPLINE:
                                            if (!GetSplineVertex(arrReadLine, ref nReadIdx, data.arrVertex, ref data.bClose))
                                            {
                                                break;
                                            }
                                            block.arrGraphicData.Add(data);
                                            break;

                                        // INSERT
                                        case GraphicType.INSERT:
                                            // Inside a block, an INSERT is kept as a record
                                            // holding the name, point and rotation. CompBlockData
                                            // expands it once all blocks are read, because the
                                            // block it names may be defined later in the file.
                                            if (!GetAttrData(arrReadLine, ref nReadIdx, "  2", ref data.strBlockName, "  0", GrpCordType.NEED) ||
                                                !GetAttrData(arrReadLine, ref nReadIdx, " 10", ref data.dStartX, "  0", GrpCordType.NEED) ||
                                                !GetAttrData(arrReadLine, ref nReadIdx, " 20", ref data.dStartY, "  0", GrpCordType.NEED) ||
                                                !GetAttrData(arrReadLine, ref nReadIdx, " 50", ref data.dRotate, "  0", GrpCordType.NONEED))
                                            {
                                                break;
                                            }
                                            block.arrGraphicData.Add(data);
                                            break;

                                        // ELLIPSE
                                        case GraphicType.ELLIPSE:
                                            // ELLIPSE needs all seven codes: the centre in 10/20,
                                            // the major-axis end relative to the centre in 11/21,
                                            // the minor-to-major ratio in 40, and the start and
                                            // end parameters in radians in 41/42.
                                            if (GetAttrData(arrReadLine, ref nReadIdx, " 10", ref data.dStartX, "  0", GrpCordType.NEED) &&
                                                 GetAttrData(arrReadLine, ref nReadIdx, " 20", ref data.dStartY, "  0", GrpCordType.NEED) &&
                                                 GetAttrData(arrReadLine, ref nReadIdx, " 11", ref data.dEndX, "  0", GrpCordType.NEED) &&
                                                 GetAttrData(arrReadLine, ref nReadIdx, " 21", ref data.dEndY, "  0", GrpCordType.NEED) &&
                                                 GetAttrData(arrReadLine, ref nReadIdx, " 40", ref data.dRadius, "  0", GrpCordType.NEED) &&
                                                 GetAttrData(arrReadLine, ref nReadIdx, " 41", ref data.dStartAngle, "  0", GrpCordType.NEED) &&
                                                 GetAttrData(arrReadLine, ref nReadIdx, " 42", ref data.dEndAngle, "  0", GrpCordType.NEED))
                                            {
                                                // The parameters become whole degrees, cut toward
                                                // zero, so the sample angles are integers: 0 and pi
                                                // give 0 and 180.
                                                int nStartAngle = (int)(data.dStartAngle / Math.PI * 180);
                                                int nEndAngle = (int)(data.dEndAngle / Math.PI * 180);
                                                // An end below the start runs on through 360°, as
                                                // ARC does. The sweep is capped at one full turn
                                                // past the start.
                                                if (nEndAngle < nStartAngle) { nEndAngle += 360; }
                                                // For a start of 300 and an end of 60, the end
                                                // becomes 420 and the cap of 660 has no effect, so
                                                // samples run 300, 302, ..., 420, which is 61
                                                // points. A start of 0 with an end of 720 would be
                                                // capped at 360.
                                                long nLastAngle = Math.Min((long)nEndAngle, (long)nStartAngle + 360);

                                                // Inside blocks the step is 2 degrees, while the
                                                // ENTITIES pass uses 5. The last sample lands on
                                                // nLastAngle only when the sweep is a multiple of
                                                // the step.
                                                for (long i = nStartAngle; i <= nLastAngle; i += 2)
                                                {
                                                    double dAngle = (Math.PI * i) / 180;

                                                    Vertex buf = new Vertex();
                                                    // Each point is the centre, plus cos t times the
                                                    // major axis, plus the ratio times sin t times the
                                                    // major axis turned by 90 degrees as (-y, x), which
                                                    // is the minor axis.
                                                    buf.dX = data.dStartX + Math.Cos(dAngle) * data.dEndX + data.dRadius * Math.Sin(dAngle) * (-1 * data.dEndY);
                                                    buf.dY = data.dStartY + Math.Cos(dAngle) * data.dEndY + data.dRadius * Math.Sin(dAngle) * (1 * data.dEndX);

                                                    data.arrVertex.Add(buf);
                                                }

                                                block.arrGraphicData.Add(data);
                                            }
                                            break;
                                    }
                                }
                            }
                            while (nReadIdx  <  arrReadLine.Count && strCur != "ENDBLK");

                            // The block is kept even if none of its entities were read, and the
                            // scan goes on looking for further BLOCK lines.
                            arrBlock.Add(block);
                        }
                    }
                }
                while (nReadIdx  <  arrReadLine.Count);

                // Nested INSERTs are flattened before ENTITIES is read, so a single lookup by name
                // is enough there.
                CompBlockData(arrBlock);


                // ブロック以外の図形を取得
                bool bEntities = false;
                // The ENTITIES search starts again from the first line, whatever the BLOCK scan
                // reached, and stops at EOF when there is no such section. Without the section
                // nothing is added and the result is false.
                int nEntitiesIdx = 0;

                if (SearchToTarget(arrReadLine, ref nEntitiesIdx, "ENTITIES", "EOF"))
                {
                    bEntities = true;
                }

                if (bEntities)
                {
                    do
                    {
                        GraphicType bGraphic = GraphicType.NON;

                        // Reads until an entity name is seen. The lines in between are only
                        // checked against the exclusion list.
                        while (nEntitiesIdx < arrReadLine.Count)
                        {

                            string strCur = arrReadLine[nEntitiesIdx].ToString();
                            nEntitiesIdx += 1;

                            switch (strCur)
                            {
                                case "LINE":
                                    bGraphic = GraphicType.LINE;
                                    break;

                                case "POINT":
                                    bGraphic = GraphicType.POINT;
                                    break;

                                case "ARC":
                                    bGraphic = GraphicType.ARC;
                                    break;

                                case "CIRCLE":
                                    bGraphic = GraphicType.CIRCLE;
                                    break;

                                case "POLYLINE":
                                    bGraphic = GraphicType.POLYLINE;
                                    break;

                                case "LWPOLYLINE":
                                    bGraphic = GraphicType.LWPOLYLINE;
                                    break;

                                case "SPLINE":
                                    bGraphic = GraphicType.SPLINE;
                                    break;

                                case "INSERT":
                                    bGraphic = GraphicType.INSERT;
                                    break;

                                case "ELLIPSE":
                                    bGraphic = GraphicType.ELLIPSE;
                                    break;
                            }

                            // 除外コマンド検出
                            if (g_arrDxfExclusionCmd.Contains(strCur) && !("\n" + p_strExclusionCmd).Contains("\n" + strCur + "\n"))
                            {
                                p_strExclusionCmd += strCur + "\n";
                            }

                            // Leaves the scan with the index just past the name, where the
                            // attribute searches begin.
                            if (bGraphic != GraphicType.NON)
                            {
                                break;
                            }
                        }

                        // When the lines run out without a name, bGraphic stays NON and the
                        // do-while ends on its index check.
                        if (bGraphic != GraphicType.NON)
                        {
                            GraphicData data = new GraphicData();

                            data.Type = bGraphic;

                            switch (bGraphic)
                            {
                                // LINE
                                case GraphicType.LINE:
                                    // Uses the same ordered reads, each stopping at '  0', as the
                                    // BLOCK pass, but top-level results go straight into
                                    // p_arrData.
                                    if (!GetAttrData(arrReadLine, ref nEntitiesIdx, " 10", ref data.dStartX, "  0", GrpCordType.NEED) ||
                                        !GetAttrData(arrReadLine, ref nEntitiesIdx, " 20", ref data.dStartY, "  0", GrpCordType.NEED) ||
                                        !GetAttrData(arrReadLine, ref nEntitiesIdx, " 11", ref data.dEndX, "  0", GrpCordType.NEED) ||
                                        !GetAttrData(arrReadLine, ref nEntitiesIdx, " 21", ref data.dEndY, "  0", GrpCordType.NEED))
                                    {
                                        break;
                                    }
                                    p_arrData.Add(data);
                                    break;

                                // POINT
                                case GraphicType.POINT:
                                    if (!GetAttrData(arrReadLine, ref nEntitiesIdx, " 10", ref data.dStartX, "  0", GrpCordType.NEED) ||
                                        !GetAttrData(arrReadLine, ref nEntitiesIdx, " 20", ref data.dStartY, "  0", GrpCordType.NEED))
                                    {
                                        break;
                                    }
                                    p_arrData.Add(data);
                                    break;

                                // ARC
                                case GraphicType.ARC:
                                    if (!GetAttrData(arrReadLine, ref nEntitiesIdx, " 10", ref data.dStartX, "  0", GrpCordType.NEED) ||
                                        !GetAttrData(arrReadLine, ref nEntitiesIdx, " 20", ref data.dStartY, "  0", GrpCordType.NEED) ||
                                        !GetAttrData(arrReadLine, ref nEntitiesIdx, " 40", ref data.dRadius, "  0", GrpCordType.NEED) ||
                                        !GetAttrData(arrReadLine, ref nEntitiesIdx, " 50", ref data.dStartAngle, "  0", GrpCordType.NEED) ||
                                        !GetAttrData(arrReadLine, ref nEntitiesIdx, " 51", ref data.dEndAngle, "  0", GrpCordType.NEED))
                                    {
                                        break;
                                    }
                                    p_arrData.Add(data);
                                    break;

                                // CIRCLE
                                case GraphicType.CIRCLE:
                                    if (!GetAttrData(arrReadLine, ref nEntitiesIdx, " 10", ref data.dStartX, "  0", GrpCordType.NEED) ||
                                        !GetAttrData(arrReadLine, ref nEntitiesIdx, " 20", ref data.dStartY, "  0", GrpCordType.NEED) ||
                                        !GetAttrData(arrReadLine, ref nEntitiesIdx, " 40", ref data.dRadius, "  0", GrpCordType.NEED))
                                    {
                                        break;
                                    }
                                    p_arrData.Add(data);
                                    break;

                                // POLYLINE
                                case GraphicType.POLYLINE:
                                    if (!GetPolylineVertex(arrReadLine, ref nEntitiesIdx, data.arrVertex))
                                    {
                                        break;
                                    }
                                    p_arrData.Add(data);
                                    break;

                                // LWPOLYLINE
                                case GraphicType.LWPOLYLINE:
                                    if (!GetLwPolylineVertex(arrReadLine, ref nEntitiesIdx, data.arrVertex, ref data.bClose))
                                    {
                                        break;
                                    }
                                    p_arrData.Add(data);
                                    break;

                                // SPLINE
                                case GraphicType.SPLINE:
                                    if (!GetSplineVertex(arrReadLine, ref nEntitiesIdx, data.arrVertex, ref data.bClose))
                                    {
                                        break;
                                    }
                                    p_arrData.Add(data);
                                    break;

                                // INSERT
                                case GraphicType.INSERT:
                                    {
                                        string strBlockName = "";

                                        // The name goes into a local because data itself is never
                                        // added; it only supplies the insertion point and
                                        // rotation.
                                        if (!GetAttrData(arrReadLine, ref nEntitiesIdx, "  2", ref strBlockName, "  0", GrpCordType.NEED) ||
                                            !GetAttrData(arrReadLine, ref nEntitiesIdx, " 10", ref data.dStartX, "  0", GrpCordType.NEED) ||
                                            !GetAttrData(arrReadLine, ref nEntitiesIdx, " 20", ref data.dStartY, "  0", GrpCordType.NEED) ||
                                            !GetAttrData(arrReadLine, ref nEntitiesIdx, " 50", ref data.dRotate, "  0", GrpCordType.NONEED))
                                        {
                                            break;
                                        }

                                        // ブロックデータを探す
                                        for (int nBlockIdx = 0; nBlockIdx < arrBlock.Count; nBlockIdx++)
                                        {
                                            // Every block whose name matches is placed, so two
                                            // definitions sharing a name both appear. A name with
                                            // no definition adds nothing.
                                            BlockData block = (BlockData)arrBlock[nBlockIdx];

                                            // 一致するブロック名を見つける
                                            if (block.strBlockName == strBlockName)
                                            {
                                                // その中身を洗い出す
                                                foreach (GraphicData bgData in block.arrGraphicData)
                                                {
                                                    // Each content record, including the copies
                                                    // CompBlockData appended, is placed by this INSERT's
                                                    // point and rotation relative to the block base. New
                                                    // records are produced, so the block can be inserted
                                                    // again.
                                                    p_arrData.Add(bgData.GetOffsetData(data.dStartX, data.dStartY, data.dRotate, block.dBaseX, block.dBaseY));
                                                }
                                            }
                                        }
                                    }
                                    break;

                             
                                // ELLIPSE
                                case GraphicType.ELLIPSE:
                                    if (GetAttrData(arrReadLine, ref nEntitiesIdx, " 10", ref data.dStartX, "  0", GrpCordType.NEED) &&
                                        GetAttrData(arrReadLine, ref nEntitiesIdx, " 20", ref data.dStartY, "  0", GrpCordType.NEED) &&
                                        GetAttrData(arrReadLine, ref nEntitiesIdx, " 11", ref data.dEndX, "  0", GrpCordType.NEED) &&
                                        GetAttrData(arrReadLine, ref nEntitiesIdx, " 21", ref data.dEndY, "  0", GrpCordType.NEED) &&
                                        GetAttrData(arrReadLine, ref nEntitiesIdx, " 40", ref data.dRadius, "  0", GrpCordType.NEED) &&
                                        GetAttrData(arrReadLine, ref nEntitiesIdx, " 41", ref data.dStartAngle, "  0", GrpCordType.NEED) &&
                                        GetAttrData(arrReadLine, ref nEntitiesIdx, " 42", ref data.dEndAngle, "  0", GrpCordType.NEED))
                                    {
                                        // Uses the same sampling as the BLOCK pass, but every 5
                                        // degrees: parameters 0 to pi give 37 points.
                                        int nStartAngle = (int)(data.dStartAngle / Math.PI * 180);
                                        int nEndAngle = (int)(data.dEndAngle / Math.PI * 180);
                                        if (nEndAngle < nStartAngle) { nEndAngle += 360; }
                                        long nLastAngle = Math.Min((long)nEndAngle, (long)nStartAngle + 360);

                                        for (long i = nStartAngle; i <= nLastAngle; i += 5)
                                        {
                                            double dAngle = (Math.PI * i) / 180;

                                            Vertex buf = new Vertex();
                                            buf.dX = data.dStartX + Math.Cos(dAngle) * data.dEndX + data.dRadius * Math.Sin(dAngle) * (-1 * data.dEndY);
                                            buf.dY = data.dStartY + Math.Cos(dAngle) * data.dEndY + data.dRadius * Math.Sin(dAngle) * (1 * data.dEndX);

                                            data.arrVertex.Add(buf);
                                        }

                                        p_arrData.Add(data);
                                    }
                                    break;
                            }
                        }

                    }
                    while (nEntitiesIdx < arrReadLine.Count);
                }
            }

            // The caller's list is replaced only when at least one entity came through. An empty
            // ENTITIES section, or one holding only unsupported records, returns false and keeps
            // the previous drawing.
            if (0 < p_arrData.Count)
            {
                arrResult.Clear();
                arrResult.AddRange(p_arrData);
                bOk = true;
                g_bEdit = false;
            }

            return bOk;
        }

        /// <summary>
        /// 指定ファイルパスから除外コマンドリストを読み込む
        /// </summary>
        /// <param name="p_arrList">配列格納用変数</param>
        /// <param name="strFileName">読み込むファイル名</param>
        /// <returns>true：正常　false：異常</returns>
        public static bool GetDxfExclusionCmdList(ArrayList p_arrList, string strFileName)
        {
            // bOk is never changed below, so the result is true even when the file is missing or
            // reading fails.
            bool bOk = true;
            string strTemp;
            string strPath = "";

            // Cleared first, so a missing file leaves no names from an earlier load.
            p_arrList.Clear();

            // The file is looked up in the folder of the executable, not in the current directory.
            strPath = Application.StartupPath + "\\" + strFileName;

            if (File.Exists(strPath))
            {
                StreamReader sr = new StreamReader(strPath, Encoding.GetEncoding("shift_jis"));

                try
                {
                    sr.ReadLine();          // 1行目は読み込まない（コメント列なので）
                    while (0 < sr.Peek())
                    {
                        // Double quotes are removed wherever they appear, so a quoted name is
                        // stored bare. ReadDxf compares these entries with whole DXF lines.
                        strTemp = sr.ReadLine().Replace("\"", "");
                        p_arrList.Add(strTemp);
                    }
                }
                catch (System.Exception e)
                {
                    // The error is shown to the user, and the names read before it stay in the
                    // list.
                    MessageBox.Show(e.Message, Application.ProductName);
                }
                finally
                {
                    sr.Close();
                }
            }

            return bOk;
        }


        /// <summary>
        /// 指定の値が見つかるか指定の終了値が見つかるまで探す
        /// </summary>
        /// <param name="p_arrReadLine">中身を調べたい配列</param>
        /// <param name="p_nReadIdx">読み込んでいる要素</param>
        /// <param name="p_strTarget">探す値</param>
        /// <param name="p_strEnd">終了値</param>
        /// <returns>true: 見つかった　 false: 見つからない</returns>
        public static bool SearchToTarget(ArrayList p_arrReadLine, ref int p_nReadIdx, string p_strTarget, string p_strEnd)
        {
            // The index moves past every line examined, the matching one included. On a hit it
            // points just after the target, on the end marker just after that marker, and when
            // neither appears it ends at Count. Comparison is exact, so codes must be padded as in
            // the file, such as ' 10' and '  0'.
            bool bFind = false;

            while (p_nReadIdx < p_arrReadLine.Count)
            {
                string strRead = p_arrReadLine[p_nReadIdx].ToString();
                p_nReadIdx += 1;

                // p_strTargetが見つかったら終了
                if (strRead == p_strTarget)
                {
                    bFind = true;
                    break;
                }

                // p_strEndが見つかったら終了
                if (strRead == p_strEnd)
                {
                    break;
                }
            }

            return bFind;
        }

        /// <summary>
        /// 属性情報を取得する
        /// </summary>
        /// <param name="p_arrReadLine">中身を調べたい配列</param>
        /// <param name="p_nReadIdx">読み込んでいる要素</param>
        /// <param name="p_strTarget">探す値</param>
        /// <param name="p_dData">取得値</param>
        /// <param name="p_strEndString">終了値</param>
        /// <returns>true: 取得完了　false：取得失敗</returns>
        public static bool GetAttrData(ArrayList p_arrReadLine, ref int p_nReadIdx, string p_strTarget, ref double p_dData, string p_strEndString, GrpCordType p_bType)
        {
            bool bOk = false;
            string strData = "";

            // Written before the search, so a missing code leaves 0 in the field rather than its
            // previous value.
            p_dData = 0;

            if (GetAttrData(p_arrReadLine, ref p_nReadIdx, p_strTarget, ref strData, p_strEndString, p_bType))
            {
                // Text that cannot be parsed yields 0 and still counts as found. DXF numbers are
                // read with a dot as the decimal point, whatever the current culture.
                double.TryParse(strData, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out p_dData);
                bOk = true;
            }

            return bOk;
        }

        /// <summary>
        /// 属性情報を取得する（オーバーロード）
        /// </summary>
        /// <param name="p_arrReadLine">中身を調べたい配列</param>
        /// <param name="p_nReadIdx">読み込んでいる要素</param>
        /// <param name="p_strTarget">探す値</param>
        /// <param name="p_strData">取得値</param>
        /// <param name="p_strEndString">終了値</param>
        /// <returns>true: 取得完了　false：取得失敗</returns>
        public static bool GetAttrData(ArrayList p_arrReadLine, ref int p_nReadIdx, string p_strTarget, ref string p_strData, string p_strEndString, GrpCordType p_bType )
        {
            bool bOk = false;
            p_strData = "";

            if (SearchToTarget(p_arrReadLine, ref p_nReadIdx, p_strTarget, p_strEndString))
            {
                // The value is the line right after the group code, and the index moves past it so
                // the next search starts at the following code.
                p_strData = p_arrReadLine[p_nReadIdx].ToString();
                p_nReadIdx += 1;
                bOk = true;
            }
            else if (p_bType == GrpCordType.NONEED)
            {
                // With NONEED a missing code still succeeds, but the search has already consumed
                // lines up to and including the next '  0', just as a failed NEED read does.
                bOk = true;
            }

            return bOk;
        }

        /// <summary>
        /// ポリラインの頂点検索
        /// </summary>
        /// <param name="p_arrReadLine">中身を調べたい配列</param>
        /// <param name="p_nReadIdx">読み込んでいる要素</param>
        /// <param name="arrVertex">頂点格納配列</param>
        /// <returns>true：取得完了　false：見つからずまたは取得失敗</returns>
        public static bool GetPolylineVertex(ArrayList p_arrReadLine, ref int p_nReadIdx, ArrayList arrVertex)
        {
            bool bOk = false;
            // Cleared so that the list holds only this polyline's vertices.
            arrVertex.Clear();

            do
            {
                // Stops at SEQEND, which ends the VERTEX run, or at the end of the lines. Each
                // VERTEX found adds one point when its 10 and 20 codes come before the next '  0'.
                if (!SearchToTarget(p_arrReadLine, ref p_nReadIdx, "VERTEX", "SEQEND"))
                {
                    break;
                }

                Vertex buf = new Vertex();

                // A VERTEX lacking either code is skipped without ending the loop.
                if (GetAttrData(p_arrReadLine, ref p_nReadIdx, " 10", ref buf.dX, "  0", GrpCordType.NEED) &&
                    GetAttrData(p_arrReadLine, ref p_nReadIdx, " 20", ref buf.dY, "  0", GrpCordType.NEED))
                {
                    arrVertex.Add(buf);
                }

            }
            while (p_nReadIdx < p_arrReadLine.Count);

            // Success needs at least one vertex. The closed flag and bulges are not read here, so
            // bClose stays false and each dBulge stays 0.
            if (0 < arrVertex.Count)
            {
                bOk = true;
            }

            return bOk;
        }

        /// <summary>
        /// ポリラインの頂点検索
        /// </summary>
        /// <param name="p_arrReadLine">中身を調べたい配列</param>
        /// <param name="p_nReadIdx">読み込んでいる要素</param>
        /// <param name="arrVertex">頂点格納配列</param>
        /// <param name="p_bClose">始点と終点を繋ぐか否か</param>
        /// <returns>true：取得完了　false：見つからずまたは取得失敗</returns>
        public static bool GetLwPolylineVertex(ArrayList p_arrReadLine, ref int p_nReadIdx, ArrayList arrVertex, ref bool p_bClose)
        {
            bool bOk = false;
            arrVertex.Clear();

            int nVertexCount = 0;
            double dBuf = 0;
            p_bClose = false;

            // 頂点数を取得
            if (GetAttrData(p_arrReadLine, ref p_nReadIdx, " 90", ref dBuf, "  0", GrpCordType.NEED))
            {
                // The count comes from code 90, which is searched before code 70; the searches
                // need that order.
                nVertexCount = (int)dBuf;

                // データから始点と終点を繋ぐか否かを許可するフラグを抽出する
                if (GetAttrData(p_arrReadLine, ref p_nReadIdx, " 70", ref dBuf, "  0", GrpCordType.NEED))
                {
                    // Bit 1 of the flags marks a closed outline: 129 gives closed, 128 gives open.
                    p_bClose = (0 < ((int)dBuf & 0x01));

                    // 頂点数分の頂点データを格納する
                    for (int i = 0; i < nVertexCount && p_nReadIdx < p_arrReadLine.Count; i++)
                    {
                        // The loop stops after the counted vertices or at the end of the lines,
                        // whichever comes first. A vertex missing 10 or 20 is not added.
                        Vertex buf = new Vertex();

                        if (GetAttrData(p_arrReadLine, ref p_nReadIdx, " 10", ref buf.dX, "  0", GrpCordType.NEED) &&
                            GetAttrData(p_arrReadLine, ref p_nReadIdx, " 20", ref buf.dY, "  0", GrpCordType.NEED))
                        {
                            bool bFind = false;

                            // 補間データを取得（今のところ、補間データは使わないが形式を固めておく。
                            do
                            {
                                bFind = false;

                                // Needs both a code line and its value line: with 100 lines, index
                                // 98 can be read as a pair but index 99 cannot.
                                if (p_arrReadLine.Count <= p_nReadIdx + 1)
                                {
                                    break;
                                }

                                // Only the lines directly after the Y value are looked at. A 40 or
                                // 41 pair is skipped, 42 gives the bulge, and any other line ends
                                // the loop with the index left on it.
                                switch (p_arrReadLine[p_nReadIdx].ToString())
                                {
                                    case " 40":
                                    case " 41":
                                        // 読み飛ばし
                                        bFind = true;
                                        // Steps over the code line and then its value line.
                                        p_nReadIdx += 1;
                                        p_nReadIdx += 1;
                                        break;
                                    case " 42":
                                        p_nReadIdx += 1;
                                        string temp = p_arrReadLine[p_nReadIdx].ToString();
                                        p_nReadIdx += 1;
                                        // A value that does not parse leaves the bulge at 0.
                                        double.TryParse(temp, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out buf.dBulge);
                                        bFind = true;
                                        break;
                                }
                            }
                            while (bFind);

                            arrVertex.Add(buf);
                        }
                    }
                }
            }

            if (0 < arrVertex.Count)
            {
                bOk = true;
            }

            return bOk;
        }

        /// <summary>
        /// スプラインの頂点検索
        /// </summary>
        /// <param name="p_arrReadLine">中身を調べたい配列</param>
        /// <param name="p_nReadIdx">読み込んでいる要素</param>
        /// <param name="arrVertex">頂点格納配列</param>
        /// <param name="p_bClose">始点と終点を繋ぐか否か</param>
        /// <returns>true：取得完了　false：見つからずまたは取得失敗</returns>
        public static bool GetSplineVertex(ArrayList p_arrReadLine, ref int p_nReadIdx, ArrayList arrVertex, ref bool p_bClose)
        {
            bool bOk = false;
            arrVertex.Clear();

            int nVertexCount = 0;
            double dBuf = 0;
            p_bClose = false;

            // 始点終点を閉じるかどうか検出
            if (GetAttrData(p_arrReadLine, ref p_nReadIdx, " 70", ref dBuf, "  0", GrpCordType.NEED))
            {
                // The flags from code 70 are read before the count, matching their order in the
                // record, and bit 1 marks a closed spline.
                p_bClose = (0 < ((int)dBuf & 0x01));

                // 頂点数を取得　
                if (GetAttrData(p_arrReadLine, ref p_nReadIdx, " 73", ref dBuf, "  0", GrpCordType.NEED))
                {
                    // Code 73 is the number of control points, and the 10/20 pairs read below are
                    // those control points, not points on the curve. Other lines in between, such
                    // as knot values, are passed over by the searches.
                    nVertexCount = (int)dBuf;

                    // 頂点数分の頂点データを格納する
                    for (int i = 0; i < nVertexCount && p_nReadIdx < p_arrReadLine.Count; i++)
                    {
                        Vertex buf = new Vertex();

                        if (GetAttrData(p_arrReadLine, ref p_nReadIdx, " 10", ref buf.dX, "  0", GrpCordType.NEED) &&
                            GetAttrData(p_arrReadLine, ref p_nReadIdx, " 20", ref buf.dY, "  0", GrpCordType.NEED))
                        {
                            arrVertex.Add(buf);
                        }
                    }
                }
            }

            if (0 < arrVertex.Count)
            {
                bOk = true;
            }

            return bOk;
        }

        /// <summary>
        /// 指定Pointを中心とした長方形を取得
        /// </summary>
        /// <param name="p_ptPos">中央座標</param>
        /// <returns>中央座標から±D_POINT_RADIUSの長方形</returns>
        public static Rectangle GetRelRectangle(PointF p_ptPos)
        {
            // The corner is the centre minus the radius, cut to int, and the side is (int)9, which
            // is 9. Centre (100, 50) gives x 95, y 45 and a 9 by 9 square.
            Rectangle rect = new Rectangle((int)(p_ptPos.X - D_POINT_RADIUS), (int)(p_ptPos.Y - D_POINT_RADIUS), (int)(D_POINT_RADIUS * 2), (int)(D_POINT_RADIUS * 2));
            return rect;
        }

        /// <summary>
        /// 指定範囲内か検出
        /// </summary>
        /// <param name="p_ptAreaPos">範囲の中心</param>
        /// <param name="p_ptClickPos">クリック座標</param>
        /// <returns>true: 範囲内　false: 範囲外</returns>
        public static bool IsPointContain(PointF p_ptAreaPos, PointF p_ptClickPos)
        {
            bool bOk = false;

            // A square test with inclusive edges, the same size as the drawn square. With centre
            // (100, 50), a click at (104.5, 45.5) is inside and one at (104.6, 50) is outside.
            if ((p_ptAreaPos.X - D_POINT_RADIUS) <= p_ptClickPos.X && p_ptClickPos.X <= (p_ptAreaPos.X + D_POINT_RADIUS) &&
                (p_ptAreaPos.Y - D_POINT_RADIUS) <= p_ptClickPos.Y && p_ptClickPos.Y <= (p_ptAreaPos.Y + D_POINT_RADIUS))
            {
                bOk = true;
            }

            return bOk;
        }

        /// <summary>
        /// 選択中の点を選択していない状態にする
        /// </summary>

        public static void ClearSelPoint()
        {
            // -1 marks a slot as unselected. A new int array holds zeros, so this call is what
            // gives every slot that value.
            for (int i = 0; i < D_POS_MAX; i++)
            {
                g_arrSelPoint[i] = -1;
            }
        }

        /// <summary>
        /// ブロック内にブロックがあればすべて展開する（全ブロック対象）
        /// </summary>
        /// <param name="p_arrBlock">分解したいブロック</param>
        public static void CompBlockData(ArrayList p_arrBlock)
        {
            // Keeps one list of additions per block, in the same order as p_arrBlock, so that
            // index i below pairs each list with its block.
            ArrayList arrAddAll = new ArrayList();
            foreach (BlockData block in p_arrBlock)
            {
                // The additions are collected separately and appended after all blocks are
                // expanded, so that each expansion sees the blocks as read and nothing is copied
                // twice.
                ArrayList arrAddGraphic = new ArrayList();

                foreach (GraphicData graphic in block.arrGraphicData)
                {
                    // Only INSERT records are expanded, and the INSERT record itself stays in the
                    // block's list.
                    if(graphic.Type == GraphicType.INSERT)
                    {
                        SetBlockData(arrAddGraphic, graphic, p_arrBlock);
                    }
                }

                arrAddAll.Add(arrAddGraphic);
            }

            // Each block gets the additions gathered for it, appended after its own records.
            for (int i = 0; i < p_arrBlock.Count; i++)
            {
                foreach (GraphicData graphic in (ArrayList)arrAddAll[i])
                {
                    ((BlockData)p_arrBlock[i]).arrGraphicData.Add(graphic);
                }
            }
        }

        /// <summary>
        /// ブロック内にブロックがあればすべて展開する（１ブロックのみ）
        /// </summary>
        /// <param name="p_arrAddGraphic">追加データを格納予定の配列</param>
        /// <param name="p_Graphic">操作の対象にしたいブロック</param>
        /// <param name="p_arrBlock">全ブロックリスト</param>
        public static void SetBlockData(ArrayList p_arrAddGraphic, GraphicData p_Graphic, ArrayList p_arrBlock)
        {
            // Starts with an empty set of names being expanded.
            SetBlockData(p_arrAddGraphic, p_Graphic, p_arrBlock, new ArrayList());
        }

        /// <summary>
        /// ブロック内にブロックがあればすべて展開する（展開中のブロック名を保持）
        /// </summary>
        /// <param name="p_arrAddGraphic">追加データを格納予定の配列</param>
        /// <param name="p_Graphic">操作の対象にしたいブロック</param>
        /// <param name="p_arrBlock">全ブロックリスト</param>
        /// <param name="p_arrExpanding">展開中のブロック名</param>
        private static void SetBlockData(ArrayList p_arrAddGraphic, GraphicData p_Graphic, ArrayList p_arrBlock, ArrayList p_arrExpanding)
        {
            // A name that is already being expanded higher up means a cycle, for example A
            // inserting B and B inserting A. The inner reference then adds nothing and the
            // recursion ends.
            if (p_arrExpanding.Contains(p_Graphic.strBlockName))
            {
                return;
            }
            p_arrExpanding.Add(p_Graphic.strBlockName);

            // Every block with the matching name is expanded, and when none matches nothing is
            // added.
            foreach (BlockData blockData in p_arrBlock)
            {
                // ブロック名が同じだったら
                if (p_Graphic.strBlockName == blockData.strBlockName)
                {
                    // その中身を洗い出す
                    foreach (GraphicData graphic in blockData.arrGraphicData)
                    {
                        // Each copy is placed using this INSERT's own point and rotation with
                        // the inserted block's base. Deeper levels are placed by their own INSERT
                        // first and then by this one.
                        if (graphic.Type == GraphicType.INSERT)
                        {
                            // For example, when A inserts B and B inserts C, the recursion first
                            // places C's contents in B's frame using B's INSERT of C. This call
                            // then moves those copies into A's frame using A's INSERT of B.
                            ArrayList arrNested = new ArrayList();
                            SetBlockData(arrNested, graphic, p_arrBlock, p_arrExpanding);
                            foreach (GraphicData nested in arrNested)
                            {
                                p_arrAddGraphic.Add(nested.GetOffsetData(p_Graphic.dStartX, p_Graphic.dStartY, p_Graphic.dRotate, blockData.dBaseX, blockData.dBaseY));
                            }
                        }
                        else
                        {
                            p_arrAddGraphic.Add(graphic.GetOffsetData(p_Graphic.dStartX, p_Graphic.dStartY, p_Graphic.dRotate, blockData.dBaseX, blockData.dBaseY));
                        }
                    }
                }
            }

            // The name is removed once its expansion is done, so the same block can still be
            // expanded in a sibling branch; only repeats along a single chain are cut.
            p_arrExpanding.Remove(p_Graphic.strBlockName);
        }

        /// <summary>
        /// 座標をstring型に変換
        /// </summary>
        /// <param name="p_ptPoint">座標</param>
        /// <returns>string型変換後の値</returns>
        public static string GetPointFString(PointF p_ptPoint)
        {
            // Both values are written with three decimals in the current culture and nothing
            // between them: (1.5, -2) gives '1.500-2.000'.
            return p_ptPoint.X.ToString("F3") + p_ptPoint.Y.ToString("F3");
        }

        #endregion
    }
}
