// Stand-in for the imaging SDK's vector pages (ImageGear.Vector): views with a name, a 4x4 matrix,
// a background and lights. Nothing is rendered in 3D. The real SDK can't be had here; this is
// written from the library's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using ImageGear.Core;

namespace ImageGear.Vector
{
    public enum ImGearVectCullFace
    {
        NotCulled,
        Behind,
    }

    public struct ImGearVectorColor
    {
        public byte m_r;
        public byte m_g;
        public byte m_b;
        public byte m_a;
    }

    public class ImGearVectPage : ImGearPage
    {
        /// <summary>
        /// A page of a scene with the given views, for a host to give an image mark; its DIB is a
        /// plain grey image of the given size, since nothing is rendered in 3D.
        /// </summary>
        public ImGearVectPage(int width, int height, params ImGearVectorView[] views)
            : base(new ImGearDIB(new Bitmap(width, height), new ImGearResolution(0, 1, 0, 1, ImGearResolutionUnits.NO_ABS)))
        {
            using (Graphics g = Graphics.FromImage(DIB.Bitmap))
                g.Clear(Color.Gainsboro);
            VectorData = new ImGearVectorData();
            VectorData.views.AddRange(views);
        }

        public ImGearVectorData VectorData { get; private set; }
    }

    public class ImGearVectorData
    {
        internal readonly List<ImGearVectorView> views = new List<ImGearVectorView>();

        public int ActiveViewIndex { get; set; }

        public int ViewCount
        {
            get { return views.Count; }
        }

        public ImGearVectorView GetView(int index)
        {
            return views[index];
        }
    }

    /// <summary>A view of a 3D scene; its matrix is row-major, with the translation in the last row.</summary>
    public class ImGearVectorView
    {
        readonly string name;
        float[] matrix = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
        ImGearVectorColor background;

        public ImGearVectorView(string name, float focus)
        {
            this.name = name;
            Focus = focus;
            AmbientColor = new float[] { 0.2f, 0.2f, 0.2f, 1 };
        }

        public ImGearVectCullFace CullFace { get; set; }
        public float[] AmbientColor { get; set; }
        public float Focus { get; private set; }

        public string GetName()
        {
            return name;
        }

        public ImGearVectorColor GetBkGnd()
        {
            return background;
        }

        public void SetBkGnd(ImGearVectorColor color)
        {
            background = color;
        }

        public float[] GetMatrix()
        {
            return (float[])matrix.Clone();
        }

        public void SetMatrix(float[] matrix)
        {
            this.matrix = (float[])matrix.Clone();
        }

        /// <summary>
        /// Rotates by angle degrees about the axis (x, y, z): after the view's matrix when relative,
        /// else in place of its rotation.
        /// </summary>
        public void Rotate(float angle, float x, float y, float z, bool relative)
        {
            double length = Math.Sqrt(x * x + y * y + z * z);
            if (length == 0)
                return;
            double a = angle * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a), t = 1 - c;
            x = (float)(x / length); y = (float)(y / length); z = (float)(z / length);
            float[] r =
            {
                (float)(t * x * x + c), (float)(t * x * y + s * z), (float)(t * x * z - s * y), 0,
                (float)(t * x * y - s * z), (float)(t * y * y + c), (float)(t * y * z + s * x), 0,
                (float)(t * x * z + s * y), (float)(t * y * z - s * x), (float)(t * z * z + c), 0,
                0, 0, 0, 1,
            };
            if (relative)
            {
                matrix = Multiply(matrix, r);
            }
            else
            {
                r[12] = matrix[12]; r[13] = matrix[13]; r[14] = matrix[14];
                matrix = r;
            }
        }

        /// <summary>Moves the view by (dx, dy, dz).</summary>
        public void Move(float dx, float dy, float dz)
        {
            matrix[12] += dx;
            matrix[13] += dy;
            matrix[14] += dz;
        }

        static float[] Multiply(float[] a, float[] b)
        {
            float[] m = new float[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        m[i * 4 + j] += a[i * 4 + k] * b[k * 4 + j];
            return m;
        }
    }
}

namespace ImageGear.ARTEngine
{
    // The library imports this namespace without using a type of it.
    internal static class NamespaceMarker
    {
    }
}

namespace ImageGear.Display.Annotations.Forms
{
    // The library imports this namespace without using a type of it.
    internal static class NamespaceMarker
    {
    }
}
