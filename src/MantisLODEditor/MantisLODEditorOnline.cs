/*
 * Declares a plain data holder that pairs a Mesh with its triangle arrays, index, identifier and
 * output count, plus an empty MonoBehaviour component.
 */
using UnityEngine;

namespace MantisLODEditor
{
    public class Mantis_Mesh
    {
        public Mesh mesh;
        public int index;
        public string uuid;
        public int[][] origin_triangles;
        public int[] out_triangles;
        public int out_count;
        public Mantis_Mesh()
        {
            index = -1;
            uuid = null;
            out_count = 0;
        }
    }
}

public class MantisLODEditorOnline : MonoBehaviour {
}
