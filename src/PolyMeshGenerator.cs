/*
 * Holds a picture as a flat list of triangles read from JSON and derives two views of it on load:
 * triangles grouped by SectionID into ascending sections, and three outline segments per triangle
 * that point back at their triangle. Renderers subscribe to onRefreshed, which RefreshMeshLine
 * raises after changing only the segments' alpha; triangle geometry is treated as 2D, using x and
 * y only.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The picture: its triangles (index, section, colour, corners in mesh-local space), the sections they
/// are grouped in (ascending by section ID) and the outline of every triangle, built from the picture's
/// data (JSON with the serialized _triangles).
/// </summary>
[Serializable]
public class PolyMeshGenerator
{
    [Serializable]
    public class Triangle
    {
        public int index;
        public float SectionID;
        public Color color;
        public Vector3[] verticePos = new Vector3[3];

        /// <summary>
        /// Half the absolute z of the cross product of two edges; corners (0,0), (2,0), (0,2) give
        /// |2·2 − 0·0| / 2 = 2.
        /// </summary>
        public float GetTriangleArea()
        {
            Vector3 a = verticePos[1] - verticePos[0], b = verticePos[2] - verticePos[0];
            return Mathf.Abs(a.x * b.y - a.y * b.x) / 2f;
        }

        /// <summary>
        /// Side gives the signed side of the point against each edge; the point counts as inside,
        /// or on an edge, unless some signs are negative and some positive, so either winding
        /// works.
        /// </summary>
        public bool IsInside(Vector3 localPos)
        {
            float d1 = Side(localPos, verticePos[0], verticePos[1]);
            float d2 = Side(localPos, verticePos[1], verticePos[2]);
            float d3 = Side(localPos, verticePos[2], verticePos[0]);
            return !((d1 < 0 || d2 < 0 || d3 < 0) && (d1 > 0 || d2 > 0 || d3 > 0));
        }

        static float Side(Vector3 p, Vector3 a, Vector3 b)
        {
            return (p.x - b.x) * (a.y - b.y) - (a.x - b.x) * (p.y - b.y);
        }

        public Vector3 GetTriangleCentre()
        {
            return (verticePos[0] + verticePos[1] + verticePos[2]) / 3f;
        }

        float Perimeter(out float a, out float b, out float c)
        {
            a = (verticePos[1] - verticePos[2]).magnitude;
            b = (verticePos[2] - verticePos[0]).magnitude;
            c = (verticePos[0] - verticePos[1]).magnitude;
            return a + b + c;
        }

        /// <summary>
        /// Each corner is weighted by the length of the side opposite it (a is opposite corner 0);
        /// a zero perimeter, with all corners equal, returns corner 0.
        /// </summary>
        public Vector3 GetTriangleIncentre()
        {
            float a, b, c;
            float p = Perimeter(out a, out b, out c);
            return p <= 0 ? verticePos[0] : (verticePos[0] * a + verticePos[1] * b + verticePos[2] * c) / p;
        }

        /// <summary>
        /// Area over half the perimeter: a 3-4-5 right triangle has area 6 and perimeter 12, so 2 ×
        /// 6 / 12 = 1.
        /// </summary>
        public float GetTriangleIncircleRadius()
        {
            float a, b, c;
            float p = Perimeter(out a, out b, out c);
            return p <= 0 ? 0 : 2f * GetTriangleArea() / p;
        }

        // Brightness of the colour, 0 to 255.
        public float GetTriangleColorDepth()
        {
            // Uses the BT.601 luma weights on channels in 0 to 1, so pure green gives 0.587 × 255
            // ≈ 149.7; alpha is ignored.
            return (color.r * 0.299f + color.g * 0.587f + color.b * 0.114f) * 255f;
        }

        public Triangle Clone()
        {
            // MemberwiseClone would share the vertex array, so it is copied to let the clone's
            // corners change alone; the colour is a struct and is copied anyway.
            Triangle t = (Triangle)MemberwiseClone();
            t.verticePos = (Vector3[])verticePos.Clone();
            return t;
        }

        public float GetXMaxLength()
        {
            return Mathf.Max(verticePos[0].x, Mathf.Max(verticePos[1].x, verticePos[2].x)) - Mathf.Min(verticePos[0].x, Mathf.Min(verticePos[1].x, verticePos[2].x));
        }

        public float GetYMaxLength()
        {
            return Mathf.Max(verticePos[0].y, Mathf.Max(verticePos[1].y, verticePos[2].y)) - Mathf.Min(verticePos[0].y, Mathf.Min(verticePos[1].y, verticePos[2].y));
        }
    }

    public class SameSectionTriangles
    {
        public float sectionID;
        public List<Triangle> triangles = new List<Triangle>();

        /// <summary>
        /// A copy of this section holding only the triangles not in selected.
        /// </summary>
        public SameSectionTriangles CloneNewSectionTriangles(List<int> selected)
        {
            SameSectionTriangles res = new SameSectionTriangles();
            res.sectionID = sectionID;
            foreach (Triangle t in triangles)
            {
                // Kept triangles are the same objects, not copies, and Contains scans selected
                // once per triangle.
                if (!selected.Contains(t.index))
                {
                    res.triangles.Add(t);
                }
            }
            return res;
        }
    }

    /// <summary>
    /// One edge of a triangle's outline.
    /// </summary>
    public class LineSegment
    {
        public Vector3 start, end;
        public Color color;
        public Triangle triangle;
    }

    public List<Triangle> _triangles = new List<Triangle>();
    [NonSerialized]
    public List<SameSectionTriangles> _sectionTriangles = new List<SameSectionTriangles>();
    [NonSerialized]
    public List<LineSegment> _lines = new List<LineSegment>();
    // Raised when colours change, so renderers show them.
    public event Action onRefreshed;

    public static PolyMeshGenerator FromJson(string json)
    {
        // The NonSerialized lists are not read from the JSON, so they are rebuilt here from
        // _triangles.
        PolyMeshGenerator pmg = JsonUtility.FromJson<PolyMeshGenerator>(json);
        pmg._sectionTriangles = new List<SameSectionTriangles>();
        pmg._lines = new List<LineSegment>();
        foreach (Triangle t in pmg._triangles)
        {
            // Sections are matched by exact float equality of SectionID, each found by a linear
            // search.
            SameSectionTriangles sect = pmg._sectionTriangles.Find(s => s.sectionID == t.SectionID);
            if (sect == null)
            {
                sect = new SameSectionTriangles();
                sect.sectionID = t.SectionID;
                pmg._sectionTriangles.Add(sect);
            }
            sect.triangles.Add(t);
            for (int i = 0; i < 3; i++)
            {
                LineSegment line = new LineSegment();
                line.start = t.verticePos[i];
                // Edges run 0→1, 1→2, 2→0; an edge shared by two triangles is stored twice, once
                // for each.
                line.end = t.verticePos[(i + 1) % 3];
                line.color = Color.white;
                line.triangle = t;
                pmg._lines.Add(line);
            }
        }
        pmg._sectionTriangles.Sort((a, b) => a.sectionID.CompareTo(b.sectionID));
        return pmg;
    }

    /// <summary>
    /// Lines take alpha everywhere when allSections, else their triangle's alpha; renderers then show
    /// the triangles' and lines' colours.
    /// </summary>
    public void RefreshMeshLine(float alpha, bool allSections)
    {
        foreach (LineSegment line in _lines)
        {
            // Only alpha is written, so lines keep their white colour; with allSections false each
            // line follows the alpha of its triangle's own colour.
            line.color.a = allSections ? alpha : line.triangle.color.a;
        }
        if (onRefreshed != null)
        {
            onRefreshed();
        }
    }

    /// <summary>
    /// One triangle as its own mesh, centred on the triangle's centre, in its colour.
    /// </summary>
    public static Mesh GeneratedMeshByTriangle(Triangle t)
    {
        Mesh mesh = new Mesh();
        Vector3 centre = t.GetTriangleCentre();
        // Corners (0,0), (3,0), (0,3) have centre (1,1) and become (−1,−1), (2,−1), (−1,2), so the
        // mesh's origin is the triangle's centre; corner order, and so winding, is kept.
        mesh.vertices = new Vector3[] { t.verticePos[0] - centre, t.verticePos[1] - centre, t.verticePos[2] - centre };
        mesh.triangles = new int[] { 0, 1, 2 };
        mesh.colors = new Color[] { t.color, t.color, t.color };
        return mesh;
    }
}
