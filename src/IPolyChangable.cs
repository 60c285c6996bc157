using System.Collections.Generic;

/// <summary>
/// What follows the picture's placement state: the generator it shows and the placed triangle indices.
/// </summary>
public interface IPolyChangable
{
    void RefreshByPolyMeshGenerator(PolyMeshGenerator inPolyMeshGenerator);
    void RefreshBySelectedTriangleIndice(List<int> inTriangles);
    void RefreshBySelectedTriangleIndex(int index, bool bApply);
}
