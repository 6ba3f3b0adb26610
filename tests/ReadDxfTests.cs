/*
 * Calls Common.ReadDxf on drawings built with the Dxf helper and checks the GraphicData items it
 * fills. Read asserts that the read succeeds, returns the items, and passes back through its ref
 * parameter the text naming the excluded commands. Near compares coordinates with a tolerance,
 * because block placement and ellipse sampling work in floating point. The tests cover nested and
 * rotated blocks, an ellipse arc that wraps past zero, and one entity of each kind together with
 * excluded commands.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using Xunit;

namespace DxfPosConverter.Tests
{
    public class ReadDxfTests
    {
        private static ArrayList Read(string p_strPath, ref string p_strExclusion)
        {
            ArrayList arrData = new ArrayList();
            string strErr = "";
            PointF ptOffset = new PointF();
            // Only the success flag is checked; the error text and the returned offset are
            // dropped.
            Assert.True(Common.ReadDxf(p_strPath, arrData, ref strErr, ref p_strExclusion, ref ptOffset));
            return arrData;
        }

        private static bool Near(double p_dX, double p_dY, double p_dWantX, double p_dWantY, double p_dTol = 1e-6)
        {
            return Math.Abs(p_dX - p_dWantX) < p_dTol && Math.Abs(p_dY - p_dWantY) < p_dTol;
        }

        [Fact]
        public void BlocksArePlacedByBasePointRotationAndNesting()
        {
            // B inserts C, A inserts B (B is listed first); C's base point is (1,0).
            string strPath = Dxf.Write(
                Dxf.Block("B", 0, 0, Dxf.E("INSERT", 2, "C", 10, 10, 20, 0, 50, 90))
                + Dxf.Block("A", 0, 0, Dxf.E("INSERT", 2, "B", 10, 100, 20, 0))
                + Dxf.Block("C", 1, 0, Dxf.E("POINT", 10, 2, 20, 0)),
                Dxf.E("INSERT", 2, "A", 10, 0, 20, 0)
                + Dxf.E("INSERT", 2, "C", 10, 50, 20, 50, 50, 90)
                + Dxf.E("INSERT", 2, "C", 10, 50, 20, 50, 50, 180));
            string strExclusion = "";
            Common.GraphicData[] arrPoint = Dxf.Of(Read(strPath, ref strExclusion), Common.GraphicType.POINT);

            // Block definitions give no points of their own; only the three top-level inserts
            // place points.
            Assert.Equal(3, arrPoint.Length);
            // C's point (2, 0) minus its base (1, 0) is (1, 0). Rotated 90° that is (0, 1), moved
            // to B's (10, 0) it is (10, 1), and moved to A's (100, 0) it is (110, 1).
            Assert.True(Near(arrPoint[0].dStartX, arrPoint[0].dStartY, 110, 1), arrPoint[0].dStartX + "," + arrPoint[0].dStartY);
            // C's point is (1, 0) from its base. Rotated 90° and placed at (50, 50) it is (50,
            // 51); rotated 180° it is (49, 50).
            Assert.True(Near(arrPoint[1].dStartX, arrPoint[1].dStartY, 50, 51), arrPoint[1].dStartX + "," + arrPoint[1].dStartY);
            Assert.True(Near(arrPoint[2].dStartX, arrPoint[2].dStartY, 49, 50), arrPoint[2].dStartX + "," + arrPoint[2].dStartY);
        }

        [Fact]
        public void EllipseArcPastZeroDegreesRunsThroughIt()
        {
            // From 270° on through 0° to 90°: the right half of the ellipse.
            string strPath = Dxf.Write("", Dxf.E("ELLIPSE", 10, 0, 20, 0, 11, 10, 21, 0, 40, 0.5, 41, 3 * Math.PI / 2, 42, Math.PI / 2));
            string strExclusion = "";
            Common.GraphicData ellipse = Dxf.Of(Read(strPath, ref strExclusion), Common.GraphicType.ELLIPSE).Single();
            Common.Vertex[] arrVertex = ellipse.arrVertex.Cast<Common.Vertex>().ToArray();

            // The major axis (10, 0) with ratio 0.5 gives semi-axes 10 and 5. The arc from 3π/2 to
            // π/2 starts at (0, -5), passes (10, 0) and ends at (0, 5). The 0.2 tolerance allows
            // for the vertices being sampled.
            Assert.Contains(arrVertex, v => Near(v.dX, v.dY, 10, 0, 0.2));
            Assert.Contains(arrVertex, v => Near(v.dX, v.dY, 0, -5, 0.2));
            // No vertex may lie on the left half, which would show the arc running the short way
            // back from 270° to 90°.
            Assert.All(arrVertex, v => Assert.True(-0.2 < v.dX));
        }

        [Fact]
        public void EachEntityKindIsReadAndExcludedCommandsAreNamed()
        {
            // The shared exclusion list is replaced so that only TEXT and HATCH are excluded in
            // this test.
            Common.g_arrDxfExclusionCmd.Clear();
            Common.g_arrDxfExclusionCmd.AddRange(new[] { "TEXT", "HATCH" });
            string strPath = Dxf.Write("",
                Dxf.E("LINE", 10, 1, 20, 2, 11, 3, 21, 4)
                + Dxf.E("POINT", 10, 5, 20, 6)
                + Dxf.E("ARC", 10, 0, 20, 0, 40, 2, 50, 0, 51, 90)
                + Dxf.E("CIRCLE", 10, 7, 20, 8, 40, 3)
                + Dxf.E("POLYLINE", 66, 1) + Dxf.E("VERTEX", 10, 0, 20, 0) + Dxf.E("VERTEX", 10, 4, 20, 0) + Dxf.E("SEQEND")
                + Dxf.E("LWPOLYLINE", 90, 2, 70, 1, 10, 0, 20, 0, 42, 1, 10, 0, 20, 4)
                + Dxf.E("SPLINE", 70, 8, 73, 3, 10, 0, 20, 0, 10, 1, 20, 1, 10, 2, 20, 0)
                + Dxf.E("TEXT", 10, 0, 20, 0, 1, "a")
                + Dxf.E("TEXT", 10, 0, 20, 0, 1, "b"));
            string strExclusion = "";
            ArrayList arrData = Read(strPath, ref strExclusion);

            Common.GraphicData line = Dxf.Of(arrData, Common.GraphicType.LINE).Single();
            // The line keeps its start (1, 2) and end (3, 4) as given.
            Assert.Equal(new[] { 1.0, 2, 3, 4 }, new[] { line.dStartX, line.dStartY, line.dEndX, line.dEndY });
            Common.GraphicData point = Dxf.Of(arrData, Common.GraphicType.POINT).Single();
            Assert.True(Near(point.dStartX, point.dStartY, 5, 6));
            Common.GraphicData arc = Dxf.Of(arrData, Common.GraphicType.ARC).Single();
            // The arc keeps its radius, and its start and end angles in degrees.
            Assert.Equal(new[] { 2.0, 0, 90 }, new[] { arc.dRadius, arc.dStartAngle, arc.dEndAngle });
            Common.GraphicData circle = Dxf.Of(arrData, Common.GraphicType.CIRCLE).Single();
            Assert.Equal(new[] { 7.0, 8, 3 }, new[] { circle.dStartX, circle.dStartY, circle.dRadius });
            // The two VERTEX records up to SEQEND become the polyline's vertices.
            Assert.Equal(2, Dxf.Of(arrData, Common.GraphicType.POLYLINE).Single().arrVertex.Count);
            Common.GraphicData lw = Dxf.Of(arrData, Common.GraphicType.LWPOLYLINE).Single();
            // Flag 70 = 1 marks the LWPOLYLINE closed, and the group-42 bulge is stored on the
            // vertex it follows.
            Assert.True(lw.bClose);
            Assert.Equal(1.0, ((Common.Vertex)lw.arrVertex[0]).dBulge);
            Assert.Equal(2, lw.arrVertex.Count);
            Common.GraphicData spline = Dxf.Of(arrData, Common.GraphicType.SPLINE).Single();
            // Flag 70 = 8 lacks the closed bit 1, so the spline stays open, and its three control
            // points become three vertices.
            Assert.False(spline.bClose);
            Assert.Equal(3, spline.arrVertex.Count);
            // The two TEXT entities name TEXT once, and HATCH, which is not in the drawing, is not
            // named.
            Assert.Equal("TEXT\n", strExclusion);
        }
    }
}
