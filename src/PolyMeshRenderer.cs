/*
 * Rebuilds one MeshFilter mesh from the generator's triangles whenever the selection or the
 * generator's colours change, subscribing to onRefreshed for the latter. selectedIndice holds
 * triangle index values, not list positions; a triangle not in it gets alpha 0 and its outline
 * goes into unSelectedLines, unless bShowAll, which SetMeshPolyMeshGenerator turns on, shows
 * everything.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a picture: one mesh with every triangle, placed ones in their colour and the others hidden
/// (only their outline, unSelectedLines, is left to see), or the whole picture for a full preview.
/// </summary>
public class PolyMeshRenderer : MonoBehaviour, IPolyChangable
{
    public PolyMeshGenerator polyMeshGenerator;
    List<int> selectedIndice = new List<int>();
    List<PolyMeshGenerator.LineSegment> _unSelectedLines = new List<PolyMeshGenerator.LineSegment>();
    bool bShowAll;

    public List<PolyMeshGenerator.LineSegment> unSelectedLines
    {
        get { return _unSelectedLines; }
    }

    public void SetMeshPolyMeshGenerator(PolyMeshGenerator inPolyMeshGenerator)
    {
        bShowAll = true;
        RefreshByPolyMeshGenerator(inPolyMeshGenerator);
    }

    public void RefreshByPolyMeshGenerator(PolyMeshGenerator inPolyMeshGenerator)
    {
        // Detaching from the previous generator keeps its refreshes from rebuilding this mesh; the
        // selection is cleared and bShowAll left as it was.
        if (polyMeshGenerator != null)
        {
            polyMeshGenerator.onRefreshed -= RefreshMesh;
        }
        polyMeshGenerator = inPolyMeshGenerator;
        polyMeshGenerator.onRefreshed += RefreshMesh;
        selectedIndice.Clear();
        RefreshMesh();
    }

    public void RefreshBySelectedTriangleIndice(List<int> inTriangles)
    {
        // Copied, so the caller may change its list afterwards without affecting the selection.
        selectedIndice = new List<int>(inTriangles);
        RefreshMesh();
    }

    public void RefreshBySelectedTriangleIndex(int index, bool bApply)
    {
        if (!selectedIndice.Contains(index))
        {
            selectedIndice.Add(index);
        }
        // Passing false lets many indices be added with a single rebuild at the end.
        if (bApply)
        {
            RefreshMesh();
        }
    }

    void RefreshMesh()
    {
        var triangles = polyMeshGenerator._triangles;
        // Vertices are not shared: triangle i owns vertices 3i to 3i+2 (triangle 2 uses 6, 7, 8),
        // so each triangle carries its own flat colour.
        Vector3[] vertices = new Vector3[triangles.Count * 3];
        int[] indice = new int[triangles.Count * 3];
        Color[] colors = new Color[triangles.Count * 3];
        for (int i = 0; i < triangles.Count; i++)
        {
            Color c = triangles[i].color;
            if (!bShowAll && !selectedIndice.Contains(triangles[i].index))
            {
                c.a = 0;
            }
            for (int j = 0; j < 3; j++)
            {
                vertices[i * 3 + j] = triangles[i].verticePos[j];
                indice[i * 3 + j] = i * 3 + j;
                colors[i * 3 + j] = c;
            }
        }
        _unSelectedLines.Clear();
        foreach (var line in polyMeshGenerator._lines)
        {
            if (!bShowAll && !selectedIndice.Contains(line.triangle.index))
            {
                _unSelectedLines.Add(line);
            }
        }
        // A MeshRenderer is added only together with a new MeshFilter.
        MeshFilter filter = GetComponent<MeshFilter>();
        if (filter == null)
        {
            filter = gameObject.AddComponent<MeshFilter>();
            gameObject.AddComponent<MeshRenderer>();
        }
        if (filter.mesh == null)
        {
            filter.mesh = new Mesh();
        }
        filter.mesh.vertices = vertices;
        filter.mesh.triangles = indice;
        filter.mesh.colors = colors;
    }

    void OnDestroy()
    {
        if (polyMeshGenerator != null)
        {
            polyMeshGenerator.onRefreshed -= RefreshMesh;
        }
    }
}
