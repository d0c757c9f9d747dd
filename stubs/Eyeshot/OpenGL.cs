// Stand-in for the Eyeshot renderer's OpenGL binding. The stand-in viewport paints with GDI+ and has
// no OpenGL context, so these immediate-mode calls do nothing; queries report nothing enabled and
// leave their buffers untouched.
namespace OpenGL
{
    public static class gl
    {
        public static void Begin(uint mode) { }
        public static void End() { }
        public static void BlendFunc(uint source, uint destination) { }
        public static void Color3ub(byte red, byte green, byte blue) { }
        public static void Color4f(float red, float green, float blue, float alpha) { }
        public static void Color4ub(byte red, byte green, byte blue, byte alpha) { }
        public static void Enable(uint capability) { }
        public static void Disable(uint capability) { }
        /// <summary>
        /// Real glIsEnabled returns GL_TRUE (1) for an enabled capability, so code that branches on
        /// an enabled capability never takes that branch here.
        /// </summary>
        public static byte IsEnabled(uint capability) { return 0; }
        public static void FrontFace(uint mode) { }
        /// <summary>
        /// Real glGetDoublev and glGetIntegerv fill the array, for example four integers for
        /// GL_VIEWPORT or sixteen doubles for a matrix.
        /// </summary>
        public static void GetDoublev(uint name, double[] values) { }
        public static void GetIntegerv(uint name, int[] values) { }
        public static void LineStipple(int factor, ushort pattern) { }
        public static void LineWidth(float width) { }
        public static void LoadIdentity() { }
        public static void LogicOp(uint operation) { }
        public static void MatrixMode(uint mode) { }
        public static void Ortho(double left, double right, double bottom, double top, double near, double far) { }
        public static void PolygonMode(uint face, uint mode) { }
        public static void PushAttrib(uint mask) { }
        public static void PopAttrib() { }
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void Vertex2f(float x, float y) { }
        public static void Vertex3d(double x, double y, double z) { }
    }

    public static class Enum
    {
        public const uint GL_LINES = 0x0001;
        public const uint GL_SRC_ALPHA = 0x0302;
        public const uint GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        public const uint GL_LIGHTING = 0x0B50;
        public const uint GL_DEPTH_TEST = 0x0B71;
        public const uint GL_VIEWPORT = 0x0BA2;
        public const uint GL_MODELVIEW_MATRIX = 0x0BA6;
        public const uint GL_PROJECTION_MATRIX = 0x0BA7;
        public const uint GL_BLEND = 0x0BE2;
        public const uint GL_ENABLE_BIT = 0x2000;
        public const uint GL_MODELVIEW = 0x1700;
        public const uint GL_PROJECTION = 0x1701;
    }
}
