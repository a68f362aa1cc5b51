using System;
using System.Collections.Generic;
using System.Linq;
using PackagesLib;
using Xunit;

public class GeometryTests
{
    static CPolygon Triangle(CPolyVertex a, CPolyVertex b, CPolyVertex c)
    {
        CPolygon t = new CPolygon();
        t.Vertexes = new List<CPolyVertex> { a, b, c };
        t.Ribs = new List<CRib> { new CRib(a, b), new CRib(b, c), new CRib(c, a) };
        return t;
    }

    static bool Near(CPolyVertex v, double x, double y, double z, double tol = 0.01)
    {
        return Math.Abs(v.Coordinates[0] - x) < tol && Math.Abs(v.Coordinates[1] - y) < tol && Math.Abs(v.Coordinates[2] - z) < tol;
    }

    // Distance of v from the plane n[0] x + n[1] y + n[2] z = 0 (through the origin).
    static double PlaneDistance(CPolyVertex v, double[] n)
    {
        return Math.Abs(n[0] * v.Coordinates[0] + n[1] * v.Coordinates[1] + n[2] * v.Coordinates[2])
            / Math.Sqrt(n[0] * n[0] + n[1] * n[1] + n[2] * n[2]);
    }

    // Efficient units with one input (Y = 2) and two outputs (X, Z): A(8,2,2), B(6,2,6), C(2,2,8).
    static List<CPolyVertex> EfficientUnits()
    {
        return new List<CPolyVertex> { new CPolyVertex(1, 8, 2, 2), new CPolyVertex(2, 6, 2, 6), new CPolyVertex(3, 2, 2, 8) };
    }

    [Fact]
    public void EffEnvelopCCR_BuildsConeFacetsBetweenNeighbouringUnits()
    {
        List<CPolygon> facets = new CPolygon().EffEnvelopCCR(EfficientUnits(), 10, 10, 10);

        // Planes through the origin: A x B = (8,-36,4) and B x C = (4,-36,8).
        double[] planeAB = { 2, -9, 1 };
        double[] planeBC = { 1, -9, 2 };
        Assert.Equal(2, facets.Count);
        CPolygon ab = facets.Single(f => f.Vertexes.All(v => PlaneDistance(v, planeAB) < 0.01));
        CPolygon bc = facets.Single(f => f.Vertexes.All(v => PlaneDistance(v, planeBC) < 0.01));
        // Both contain the origin and the box hits of the rays through their two units.
        Assert.Contains(ab.Vertexes, v => Near(v, 0, 0, 0));
        Assert.Contains(ab.Vertexes, v => Near(v, 10, 2.5, 2.5));
        Assert.Contains(ab.Vertexes, v => Near(v, 10, 10.0 / 3, 10));
        Assert.Contains(bc.Vertexes, v => Near(v, 0, 0, 0));
        Assert.Contains(bc.Vertexes, v => Near(v, 2.5, 2.5, 10));
        Assert.Contains(bc.Vertexes, v => Near(v, 10, 10.0 / 3, 10));
    }

    [Fact]
    public void EffUnenvelopCCR_ClosesTheConeFromTheOuterRaysToTheAxes()
    {
        List<CPolygon> facets = new CPolygon().EffUnenvelopCCR(EfficientUnits(), 10, 10, 10);

        Assert.Equal(2, facets.Count);
        // C (steepest in Z/X) is joined to the Z axis corner, A to the X axis corner.
        Assert.Contains(facets[0].Vertexes, v => Near(v, 0, 0, 10));
        Assert.Contains(facets[0].Vertexes, v => Near(v, 2.5, 2.5, 10));
        Assert.Contains(facets[1].Vertexes, v => Near(v, 10, 0, 0));
        Assert.Contains(facets[1].Vertexes, v => Near(v, 10, 2.5, 2.5));
    }

    [Fact]
    public void GetIntersectionPlane_Global_GivesTheBoxSection()
    {
        // Plane x + 2y - 12 = 0 cuts the 10-box in the quad (0,6,0) (0,6,10) (10,1,10) (10,1,0).
        CPolygon section = new CPolygon().GetIntersectionPlane_Global(new double[] { 1, 2, 0, -12 }, 10, 10, 10);

        Assert.Equal(4, section.Vertexes.Count);
        double[][] corners = { new double[] { 0, 6, 0 }, new double[] { 0, 6, 10 }, new double[] { 10, 1, 10 }, new double[] { 10, 1, 0 } };
        foreach (double[] c in corners)
        {
            Assert.Single(section.Vertexes, v => Near(v, c[0], c[1], c[2], 0.05));
        }
    }

    [Fact]
    public void FrontierChainZOX_KeepsTheConvexParetoVertices()
    {
        CPolyVertex[] source =
        {
            new CPolyVertex(1, 1, 1, 10), new CPolyVertex(2, 2, 1, 5), new CPolyVertex(3, 4, 1, 4),
            new CPolyVertex(4, 6, 1, 1), new CPolyVertex(5, 10, 1, 0.5),
            new CPolyVertex(6, 5, 1, 6),   // dominated by 3
            new CPolyVertex(7, 2, 3, 5)    // same X, Z as 2 with a higher Y
        };
        CPolygon p = new CPolygon();

        List<CPolyVertex> projection = p.CreateFrontierProjectionZOX(source);
        List<CPolyVertex> pareto = p.CreateParetoSlater2D_ZOX(projection);
        List<CPolyVertex> frontier = p.CreateEffFrontier2D_ZOX(pareto);

        Assert.DoesNotContain(projection, v => v.IndexOfDMU == 7);
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, pareto.Select(v => v.IndexOfDMU));
        // 3 (4,4) lies above the chord from 2 (2,5) to 4 (6,1), whose Z at X = 4 is 3.
        Assert.Equal(new[] { 1, 2, 4, 5 }, frontier.Select(v => v.IndexOfDMU));
    }

    [Fact]
    public void CreateIntersectionEnvelopeByPlaneCCR_SplitsOnlyTheCutPolygon()
    {
        CPolygon cut = Triangle(new CPolyVertex(1, 1, 1, 1), new CPolyVertex(2, 9, 9, 1), new CPolyVertex(3, 1, 9, 9));
        CPolygon above = Triangle(new CPolyVertex(4, 1, 7, 1), new CPolyVertex(5, 9, 8, 1), new CPolyVertex(6, 1, 9, 9));
        List<CPolygon> left, right;
        List<CRib> ribs;
        CPolygon section;
        bool any;

        new CPolygon().CreateIntersectionEnvelopeByPlaneCCR(new List<CPolygon> { cut, above }, new double[] { 0, 1, 0, -4.3 },
            out left, out right, out ribs, out section, out any);

        Assert.True(any);
        CRib rib = Assert.Single(ribs);
        // The plane y = 4.3 crosses rib 1-2 at (4.3,4.3,1) and rib 3-1 at (1,4.3,4.3).
        Assert.True(Near(rib.StartPoint, 4.3, 4.3, 1) && Near(rib.EndPoint, 1, 4.3, 4.3)
                 || Near(rib.StartPoint, 1, 4.3, 4.3) && Near(rib.EndPoint, 4.3, 4.3, 1));
        // Vertex 1 lies below the plane, 2 and 3 above it, on the same side as the whole second triangle.
        List<CPolygon> upperSide = left[1].Vertexes.Count > 0 ? left : right;
        List<CPolygon> lowerSide = upperSide == left ? right : left;
        Assert.Empty(lowerSide[1].Vertexes);
        Assert.Contains(lowerSide[0].Vertexes, v => v.IndexOfDMU == 1);
        Assert.DoesNotContain(lowerSide[0].Vertexes, v => v.IndexOfDMU == 2 || v.IndexOfDMU == 3);
        Assert.Contains(upperSide[0].Vertexes, v => v.IndexOfDMU == 2);
        Assert.Contains(upperSide[0].Vertexes, v => v.IndexOfDMU == 3);
        Assert.Contains(rib, lowerSide[0].Ribs);
        Assert.Contains(rib, upperSide[0].Ribs);
    }

    [Fact]
    public void PointBelongsToTriangle3D_TestsEachProjectionWithItsOwnCoordinates()
    {
        // Plane x - 10y + 2z = 0; P = a*B + b*C is inside when a + b <= 1.
        CPolygon t = Triangle(new CPolyVertex(0, 0, 0), new CPolyVertex(10, 1, 0), new CPolyVertex(0, 2, 10));

        Assert.True(CPolygon.PointBelongsToTriangle3D(new double[] { 3, 0.9, 3 }, t));    // a = b = 0.3
        // a = b = 0.6: outside, although its (x, y) = (6, 1.8) lies inside the XZ projection.
        Assert.False(CPolygon.PointBelongsToTriangle3D(new double[] { 6, 1.8, 6 }, t));
    }

    static Point2D P(double x, double y)
    {
        return new Point2D { Coordinates = new[] { x, y } };
    }

    static Rib2D R(double x1, double y1, double x2, double y2)
    {
        return new Rib2D { StartPoint = P(x1, y1), EndPoint = P(x2, y2) };
    }

    static Polygon2D Polygon(params double[] xy)
    {
        Polygon2D p = new Polygon2D { Points = new List<Point2D>(), Ribs = new List<Rib2D>() };
        int n = xy.Length / 2;
        for (int i = 0; i < n; i++)
        {
            p.Points.Add(P(xy[2 * i], xy[2 * i + 1]));
            p.Ribs.Add(R(xy[2 * i], xy[2 * i + 1], xy[(2 * i + 2) % xy.Length], xy[(2 * i + 3) % xy.Length]));
        }
        return p;
    }

    static bool Cross(Rib2D a, Rib2D b)
    {
        Point2D at;
        return CPolygon.TwoSegmentsIntersect2D(a, b, out at);
    }

    [Fact]
    public void TwoSegmentsIntersect2D_NeedsTheCrossingOnBothRibs()
    {
        Rib2D diagonal = R(0, 0, 10, 10);
        Point2D at;
        Assert.True(CPolygon.TwoSegmentsIntersect2D(R(5, 0, 5, 10), diagonal, out at));
        Assert.Equal(new double[] { 5, 5 }, at.Coordinates);
        Assert.True(CPolygon.TwoSegmentsIntersect2D(diagonal, R(0, 5, 10, 5), out at));
        Assert.Equal(new double[] { 5, 5 }, at.Coordinates);
        // The line through each short axis-parallel rib meets the diagonal at (5,5), off the rib.
        Assert.False(Cross(R(5, 0, 5, 1), diagonal));
        Assert.False(Cross(diagonal, R(5, 0, 5, 1)));
        Assert.False(Cross(R(0, 5, 1, 5), diagonal));
        Assert.False(Cross(diagonal, R(0, 5, 1, 5)));
        // Ribs on one line share no single crossing point.
        Assert.False(Cross(R(0, 1, 1, 1), R(3, 1, 4, 1)));
        Assert.False(Cross(R(2, 0, 2, 1), R(2, 3, 2, 4)));
    }

    [Fact]
    public void PointBelongsToPolygon2D_AtAVertexOrRibHeight()
    {
        // At y = 2 the triangle spans from (2.67,2) on rib (4,6)-(2,0) to its vertex (8,2).
        Polygon2D triangle = Polygon(2, 0, 8, 2, 4, 6);
        Assert.True(CPolygon.PointBelongsToPolygon2D(new double[] { 5, 2 }, triangle));
        Assert.False(CPolygon.PointBelongsToPolygon2D(new double[] { 1, 2 }, triangle));
        Assert.True(CPolygon.PointBelongsToPolygon2D(new double[] { 4, 6 }, triangle));
        Assert.False(CPolygon.PointBelongsToPolygon2D(new double[] { 0, 7 }, triangle));
        // The bottom rib (3,0)-(5,0) is the span at y = 0.
        Polygon2D trapezoid = Polygon(3, 0, 5, 0, 8, 4, 0, 4);
        Assert.True(CPolygon.PointBelongsToPolygon2D(new double[] { 4, 0 }, trapezoid));
        Assert.False(CPolygon.PointBelongsToPolygon2D(new double[] { 1, 0 }, trapezoid));
    }

    [Fact]
    public void BelongsToLine_OnAxisParallelAndRoundedLines()
    {
        // The line from (8,2,2) to (6,2,6) keeps y = 2.
        Assert.True(new CPolyVertex(7, 2, 4).BelongsToLine(new CPolyVertex(8, 2, 2), new CPolyVertex(6, 2, 6)));
        Assert.False(new CPolyVertex(7, 3, 4).BelongsToLine(new CPolyVertex(8, 2, 2), new CPolyVertex(6, 2, 6)));
        // A third of the way from the origin to (0.3,0.6,0.9); the ratios differ in the last bit.
        Assert.True(new CPolyVertex(0.1, 0.2, 0.3).BelongsToLine(new CPolyVertex(0, 0, 0), new CPolyVertex(0.3, 0.6, 0.9)));
    }

    [Fact]
    public void PointLeftOrRightByPlane_PlaneAboveThePointIsLeftOnEveryAxis()
    {
        CPolygon p = new CPolygon();
        CPolyVertex point = new CPolyVertex(1, 1, 1);

        Assert.True(p.PointLeftOrRightByPlane(point, new double[] { 1, 0, 0, -5 }));
        Assert.True(p.PointLeftOrRightByPlane(point, new double[] { 0, 1, 0, -5 }));
        Assert.True(p.PointLeftOrRightByPlane(point, new double[] { 0, 0, 1, -5 }));
        Assert.False(p.PointLeftOrRightByPlane(point, new double[] { 0, 0, 1, 5 }));
    }

    [Fact]
    public void CreateSource_R_KeepsKeysAsUnitIndexes()
    {
        Dictionary<int, double[]> units = new Dictionary<int, double[]>
        {
            { 5, new double[] { 1, 2, 3 } },
            { 9, new double[] { 4, 5, 6 } }
        };

        CPolyVertex[] source = EffTrianglesMaker.CreateSource_R(units);

        Assert.Equal(new[] { 5, 9 }, source.Select(v => v.IndexOfDMU));
        Assert.Equal(new double[] { 1, 2, 3 }, source[0].Coordinates);
        Assert.Equal(new double[] { 4, 5, 6 }, source[1].Coordinates);
        Assert.NotSame(units[5], source[0].Coordinates);
    }
}
