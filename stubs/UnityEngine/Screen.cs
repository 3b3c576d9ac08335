// A stand-in for the Unity engine: the camera, texts, lines and meshes. Nothing is drawn.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// This gives the first Camera with no tag check, whereas Unity gives the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault();

        /// <summary>
        /// Fixed at 800, whereas Unity reports the camera's real pixel width.
        /// </summary>
        public int pixelWidth => 800;

        // A perspective projection on an 800 x 600 screen with a 60 degree vertical field of view.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Quaternion r = transform.rotation;
            Vector3 p = new Quaternion(-r.x, -r.y, -r.z, r.w) * (position - transform.position);
            float scale = 300 / (float)Math.Tan(Math.PI / 6) / p.z;
            return new Vector3(pixelWidth / 2 + p.x * scale, 300 + p.y * scale, p.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];

        // Nothing is drawn, so the width is not kept.
        public void SetWidth(float start, float end)
        {
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Mesh
    {
        public Vector3[] normals;
        int[][] triangles = new int[1][];

        public int subMeshCount
        {
            get { return triangles.Length; }
            set { Array.Resize(ref triangles, value); }
        }

        public int[] GetTriangles(int submesh) => (int[])triangles[submesh].Clone();
        public void SetTriangles(int[] triangles, int submesh) => this.triangles[submesh] = (int[])triangles.Clone();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }
}
