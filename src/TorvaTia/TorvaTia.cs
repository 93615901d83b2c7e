using System;
using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;
using ZenlaVex;
using QuameRa;
using CytaRa;
using GARLETOR_univconst;
using GarveVan;

namespace TorvaTia
{
    /// <summary>A data set passed by reference: the vector holding its values.</summary>
    internal struct DataSeries
    {
        public TVector Data;
    }

    namespace Units
    {
        /// <summary>
        /// This is a static collection of statistics routines with no instances. Vector-based
        /// routines use TVector, which is 1-based: elements run from 1 to NrOfElem.
        /// </summary>
        public sealed class TorvaTia
        {
            /// <summary>
            /// These constants mark the limited edition. The routines further down that only throw
            /// ESDLError with GetLightEdMsg are the ones it leaves out.
            /// </summary>
            public const String GARLETORVersionInfo = "statis_r970_lighted";
            public const bool IsLightEd = true;
    
            /// <summary>
            /// This is the release number as an integer.
            /// </summary>
            public const ushort release = 970;


            /*
             * proposed values for statistic tests according to
             * Statistische Methoden, Springer Verlag 1992
             */
            /// <summary>
            /// Numeric values of the different levels of significance, typically used in statistic tests.
            /// <list type=""><listheader>Members:</listheader>
            /// <item>0: 0.001</item>
            /// <item>1: 0.002</item>
            /// <item>2: 0.005</item>
            /// <item>3: 0.01</item>
            /// <item>4: 0.02</item>
            /// <item>5: 0.05</item>
            /// <item>6: 0.1</item>
            /// <item>7: 0.2</item>
            /// <item>8: 0.5</item>
            /// </list></summary> 
            public static Double[] NumericSigLevel = new Double[] { 0.001, 0.002, 0.005, 0.01, 0.02, 0.05, 0.1, 0.2, 0.5 };


            /*
             * LightEd StringCipher
             */
            /// <summary>
            /// Translation table for the coded bytes of <see cref="LEMsg1"/> and <see cref="LEMsg2"/>.
            /// </summary>
            internal static byte[,] DecodeTable = new byte[,] { { 0, 226 }, { 140, 48 }, { 49, 239 }, { 231, 27 }, { 40, 175 }, { 34, 117 }, { 225, 103 }, { 202, 166 }, { 213, 215 }, { 111, 151 }, { 113, 137 }, { 14, 202 }, { 247, 90 }, { 47, 29 }, { 91, 180 }, { 3, 148 }, { 141, 14 }, { 61, 239 }, { 21, 130 }, { 38, 53 }, { 198, 196 }, { 228, 9 }, { 236, 78 }, { 221, 103 }, { 52, 165 }, { 28, 161 }, { 196, 228 }, { 116, 150 }, { 147, 112 }, { 45, 124 }, { 31, 15 }, { 180, 37 }, { 92, 84 }, { 48, 97 }, { 183, 209 }, { 144, 120 }, { 94, 119 }, { 19, 247 }, { 120, 155 }, { 125, 139 }, { 82, 122 }, { 72, 121 }, { 179, 211 }, { 128, 74 }, { 6, 125 }, { 124, 8 }, { 134, 89 }, { 24, 237 }, { 234, 122 }, { 133, 149 }, { 104, 5 }, { 23, 9 }, { 169, 248 }, { 159, 157 }, { 64, 56 }, { 207, 37 }, { 109, 106 }, { 161, 45 }, { 9, 252 }, { 118, 245 }, { 162, 196 }, { 71, 250 }, { 200, 77 }, { 101, 148 }, { 80, 13 }, { 189, 117 }, { 239, 142 }, { 248, 91 }, { 142, 8 }, { 56, 44 }, { 58, 59 }, { 193, 49 }, { 67, 38 }, { 205, 224 }, { 176, 96 }, { 131, 108 }, { 127, 111 }, { 112, 26 }, { 114, 107 }, { 27, 168 }, { 218, 15 }, { 60, 53 }, { 81, 77 }, { 13, 36 }, { 51, 169 }, { 20, 29 }, { 95, 25 }, { 84, 138 }, { 66, 173 }, { 30, 52 }, { 85, 142 }, { 219, 64 }, { 100, 68 }, { 22, 45 }, { 190, 43 }, { 143, 140 }, { 195, 167 }, { 208, 196 }, { 18, 199 }, { 123, 72 }, { 33, 208 }, { 35, 158 }, { 106, 217 }, { 182, 215 }, { 139, 249 }, { 216, 191 }, { 222, 206 }, { 191, 165 }, { 244, 83 }, { 129, 103 }, { 69, 43 }, { 214, 103 }, { 163, 208 }, { 32, 59 }, { 175, 85 }, { 37, 204 }, { 172, 17 }, { 151, 4 }, { 36, 62 }, { 212, 122 }, { 229, 180 }, { 152, 121 }, { 235, 84 }, { 223, 109 }, { 145, 161 }, { 132, 218 }, { 185, 97 }, { 165, 18 }, { 44, 12 }, { 160, 77 }, { 54, 81 }, { 255, 197 }, { 135, 82 }, { 150, 58 }, { 157, 253 }, { 146, 130 }, { 192, 228 }, { 79, 44 }, { 186, 111 }, { 55, 237 }, { 173, 224 }, { 115, 231 }, { 156, 76 }, { 154, 13 }, { 130, 18 }, { 43, 183 }, { 50, 76 }, { 87, 73 }, { 153, 123 }, { 240, 50 }, { 148, 232 }, { 201, 153 }, { 209, 156 }, { 53, 229 }, { 75, 184 }, { 204, 246 }, { 103, 26 }, { 215, 171 }, { 59, 31 }, { 12, 107 }, { 25, 126 }, { 168, 177 }, { 217, 54 }, { 102, 93 }, { 232, 37 }, { 4, 84 }, { 76, 34 }, { 233, 247 }, { 194, 173 }, { 121, 98 }, { 187, 71 }, { 199, 192 }, { 149, 99 }, { 220, 116 }, { 136, 247 }, { 57, 195 }, { 210, 128 }, { 252, 92 }, { 227, 148 }, { 77, 232 }, { 78, 73 }, { 164, 237 }, { 117, 76 }, { 166, 80 }, { 177, 84 }, { 188, 133 }, { 253, 219 }, { 243, 218 }, { 251, 135 }, { 245, 44 }, { 83, 7 }, { 42, 33 }, { 39, 144 }, { 11, 53 }, { 230, 176 }, { 238, 160 }, { 89, 243 }, { 107, 161 }, { 65, 182 }, { 90, 196 }, { 211, 237 }, { 246, 192 }, { 203, 17 }, { 26, 29 }, { 8, 188 }, { 68, 205 }, { 105, 200 }, { 171, 245 }, { 99, 25 }, { 250, 131 }, { 16, 197 }, { 170, 250 }, { 10, 239 }, { 93, 220 }, { 15, 146 }, { 119, 206 }, { 226, 159 }, { 224, 138 }, { 178, 143 }, { 70, 154 }, { 158, 80 }, { 46, 207 }, { 206, 45 }, { 181, 4 }, { 254, 43 }, { 122, 197 }, { 88, 49 }, { 96, 31 }, { 237, 124 }, { 62, 61 }, { 1, 30 }, { 242, 55 }, { 86, 17 }, { 110, 201 }, { 138, 57 }, { 97, 137 }, { 241, 94 }, { 108, 151 }, { 155, 207 }, { 17, 85 }, { 184, 46 }, { 63, 38 }, { 74, 167 }, { 174, 213 }, { 5, 247 }, { 197, 11 }, { 41, 217 }, { 137, 3 }, { 7, 21 }, { 98, 72 }, { 167, 93 }, { 73, 60 }, { 126, 117 }, { 2, 233 }, { 29, 29 }, { 249, 37 } };

            /// <summary>
            /// LEMsg1 and LEMsg2 are row indices into DecodeTable, whose column 0 gives the output
            /// byte. GetLightEdMsg reads them from the last element to the first, so reordering an
            /// array changes the text.
            /// </summary>
            internal static byte[] LEMsg1 = new byte[] { 5, 113, 70, 56, 63, 237, 249, 9, 78, 77, 113, 128, 5, 226, 251, 40, 87, 198, 179, 5, 113, 70, 27, 206, 233, 182, 14, 113, 63, 27, 206, 182, 190, 113, 27, 233, 63, 233, 9, 77, 56, 9, 72, 113, 166, 205, 190, 113, 63, 50, 27, 113, 163, 9, 113, 233, 9, 206, 141, 78, 63, 59, 113, 237, 235, 206, 208, 78, 63, 56, 56, 9, 208, 113, 63, 50, 27, 113, 233, 206, 113, 63, 237, 249, 235, 237, 206, 235, 59, 235, 113, 169, 237, 233, 9, 113, 141, 206, 113, 50, 208, 206, 50, 215, 113, 233, 9, 206, 27, 208, 233, 182, 163, 113, 235, 113, 63, 141, 182, 113, 9, 27, 113, 141, 63, 206, 78, 27, 113, 78, 9, 113, 233, 9, 206, 27, 206, 92, 110, 113, 27, 50, 156, 206, 166, 113, 63, 63, 78, 163, 113, 63, 50, 27, 113, 163, 9, 113, 141, 27, 206, 56, 206, 237, 113, 63, 50, 27, 113, 163, 9, 113, 63, 233, 9, 113, 141, 92, 63, 63, 208, 38, 63, 113, 56, 235, 78, 156, 9, 78, 77, 113, 78, 182, 9, 196 };
            internal static byte[] LEMsg2 = new byte[] { 221, 246, 233, 9, 206, 27, 235, 56, 78, 9, 163, 233, 206, 113, 63, 78, 9, 56, 113, 78, 9, 163, 113, 5, 56, 9, 208, 221, 78, 63, 156, 233, 206, 233, 50, 9, 237, 221, 215, 215, 215, 5, 63, 63, 141, 4, 113, 233, 9, 206, 27, 206, 92, 63, 113, 237, 235, 206, 208, 78, 63, 56, 56, 9, 208, 113, 63, 50, 27, 113, 63, 141, 235, 50, 208, 78, 182, 77, 113, 9, 27, 113, 63, 92, 206, 208, 63, 92, 113, 182, 9, 169, 113, 163, 206, 113, 169, 77, 77, 235, 50, 113, 63, 249, 113, 92, 237, 182, 9, 215, 113, 63, 215, 113, 128, 63, 141, 235, 208, 113, 169, 233, 235, 113, 233, 251, 113, 221, 246, 5, 141, 63, 78, 182, 27, 235, 63, 219, 113, 163, 9, 113, 233, 9, 141, 206, 78, 235, 77, 56, 9, 72, 5, 113, 208, 206, 77, 9, 27, 4, 113, 63, 237, 206, 163, 113, 77, 237, 63, 50, 113, 63, 50, 27, 113, 63, 63, 141, 113, 63, 141, 235, 63, 237, 77, 113, 233, 9, 206, 27, 206, 92, 110, 113, 27, 50, 156, 206, 166, 113, 63, 50, 27, 113, 163, 9, 113, 141, 233, 9, 206, 27, 208, 206, 78, 27, 141, 63, 78, 113, 63, 50, 27, 113, 233, 9, 113, 233, 9, 206, 27, 235, 56, 78, 9, 163, 233, 206, 113, 63, 78, 9, 56, 113, 78, 9, 219, 113, 221, 213, 5 };

            // returns the LightEd info
            internal static String GetLightEdMsg(String RName)
            {
                // The message is built as the decoded LEMsg1 text, then the routine name RName,
                // then the decoded LEMsg2 text. The loop bounds 196 and 251 must equal the array
                // lengths, or indexing fails or text is lost.
                int i = 0;
                String result = "";

                // Each index is decremented by one because the loop counts 1-based, Delphi style,
                // while the C# array is 0-based.
                for (i = 196; i >= 1; i--)
                    result = result + (char)DecodeTable[LEMsg1[i-1], 0];

                result = result + RName;

                for (i = 251; i >= 1; i--)
                    result = result + (char)DecodeTable[LEMsg2[i-1], 0];

                return result;
            }


            /// <summary>
            /// Critical values of the Dean &amp; Dixon test for n=3...7.<para/>
            /// The Dean &amp; Dixon tests looks for an outlier somewhere along a given set of ascending sorted values.<para/>
            /// 
            /// Each column belongs to one level of <see cref="TSignifLevelEx"/>.
            /// </summary>
            internal static double[,] DeanDixonTable10 = new double[,] { {0.999, 0.998, 0.994, 0.988, 0.976, 0.941, 0.886, 0.782, 0.501}, {0.964, 0.949, 0.921, 0.889, 0.847, 0.766, 0.679, 0.561, 0.324}, {0.895, 0.869, 0.824, 0.782, 0.729, 0.643, 0.559, 0.452, 0.251}, {0.822, 0.792, 0.744, 0.698, 0.646, 0.563, 0.484, 0.387, 0.21}, {0.763, 0.731, 0.681, 0.636, 0.587, 0.507, 0.433, 0.344, 0.184} };
    
            // critical values of the Dean & Dixon test for n=8...10
            internal static double[,] DeanDixonTable11 = new double[,] { {0.799, 0.769, 0.724, 0.682, 0.633, 0.554, 0.48, 0.386, 0.211}, {0.75, 0.72, 0.675, 0.634, 0.586, 0.512, 0.441, 0.352, 0.19}, {0.713, 0.683, 0.637, 0.597, 0.551, 0.477, 0.409, 0.325, 0.174} };
    
            // critical values of the Dean & Dixon test for n=11...13
            internal static double[,] DeanDixonTable21 = new double[,] { {0.77, 0.746, 0.708, 0.674, 0.636, 0.575, 0.518, 0.445, 0.304}, {0.739, 0.714, 0.676, 0.643, 0.605, 0.546, 0.489, 0.42, 0.284}, {0.713, 0.687, 0.649, 0.617, 0.58, 0.522, 0.467, 0.399, 0.269} };
    
            // critical values of the Dean & Dixon test for n=14...100
            internal static double[,] DeanDixonTable22 = new double[,] { {0.732, 0.708, 0.672, 0.64, 0.603, 0.546, 0.491, 0.422, 0.287}, {0.708, 0.685, 0.648, 0.617, 0.582, 0.524, 0.47, 0.403, 0.272}, {0.691, 0.667, 0.63, 0.598, 0.562, 0.505, 0.453, 0.386, 0.26}, {0.671, 0.647, 0.611, 0.58, 0.545, 0.489, 0.437, 0.373, 0.249}, {0.652, 0.628, 0.594, 0.564, 0.529, 0.475, 0.424, 0.361, 0.24}, {0.64, 0.617, 0.581, 0.551, 0.517, 0.462, 0.412, 0.349, 0.232}, {0.627, 0.604, 0.568, 0.538, 0.503, 0.45, 0.401, 0.339, 0.224}, {0.614, 0.59, 0.556, 0.526, 0.493, 0.439, 0.391, 0.331, 0.218}, {0.603, 0.58, 0.546, 0.517, 0.483, 0.43, 0.382, 0.323, 0.212}, {0.593, 0.57, 0.536, 0.506, 0.473, 0.421, 0.374, 0.316, 0.207}, {0.583, 0.56, 0.527, 0.498, 0.465, 0.413, 0.366, 0.309, 0.202}, {0.574, 0.55, 0.517, 0.489, 0.457, 0.406, 0.359, 0.302, 0.197}, {0.567, 0.544, 0.51, 0.481, 0.449, 0.399, 0.353, 0.297, 0.193}, {0.559, 0.536, 0.503, 0.474, 0.442, 0.392, 0.347, 0.291, 0.189}, {0.549, 0.528, 0.495, 0.468, 0.436, 0.386, 0.341, 0.286, 0.186}, {0.544, 0.521, 0.49, 0.461, 0.43, 0.381, 0.336, 0.282, 0.182}, {0.539, 0.517, 0.484, 0.456, 0.425, 0.376, 0.332, 0.278, 0.179}, {0.532, 0.51, 0.478, 0.451, 0.419, 0.371, 0.327, 0.274, 0.176}, {0.525, 0.504, 0.472, 0.445, 0.414, 0.366, 0.323, 0.27, 0.174}, {0.522, 0.5, 0.468, 0.44, 0.41, 0.363, 0.319, 0.266, 0.171}, {0.517, 0.495, 0.463, 0.436, 0.405, 0.358, 0.315, 0.263, 0.169}, {0.511, 0.49, 0.459, 0.431, 0.4, 0.354, 0.311, 0.26, 0.166}, {0.506, 0.485, 0.453, 0.427, 0.397, 0.35, 0.308, 0.257, 0.164}, {0.502, 0.48, 0.449, 0.423, 0.392, 0.346, 0.304, 0.254, 0.162}, {0.501, 0.479, 0.446, 0.42, 0.389, 0.343, 0.301, 0.251, 0.16}, {0.495, 0.474, 0.443, 0.416, 0.386, 0.34, 0.298, 0.248, 0.158}, {0.49, 0.469, 0.438, 0.412, 0.382, 0.337, 0.295, 0.246, 0.157}, {0.488, 0.467, 0.435, 0.408, 0.379, 0.333, 0.293, 0.243, 0.155}, {0.484, 0.463, 0.432, 0.406, 0.376, 0.331, 0.29, 0.241, 0.153}, {0.481, 0.46, 0.428, 0.403, 0.373, 0.328, 0.288, 0.239, 0.152}, {0.477, 0.456, 0.426, 0.399, 0.37, 0.325, 0.285, 0.237, 0.15}, {0.475, 0.454, 0.423, 0.397, 0.368, 0.323, 0.283, 0.234, 0.149}, {0.472, 0.451, 0.42, 0.394, 0.365, 0.32, 0.28, 0.233, 0.148}, {0.468, 0.447, 0.417, 0.391, 0.362, 0.318, 0.278, 0.231, 0.146}, {0.466, 0.445, 0.414, 0.389, 0.36, 0.316, 0.277, 0.229, 0.145}, {0.462, 0.441, 0.411, 0.386, 0.358, 0.314, 0.274, 0.227, 0.144}, {0.46, 0.439, 0.41, 0.384, 0.355, 0.312, 0.272, 0.226, 0.143}, {0.457, 0.437, 0.408, 0.382, 0.353, 0.31, 0.271, 0.224, 0.141}, {0.455, 0.435, 0.405, 0.379, 0.351, 0.308, 0.269, 0.222, 0.14}, {0.453, 0.433, 0.402, 0.377, 0.349, 0.305, 0.267, 0.221, 0.139}, {0.45, 0.429, 0.4, 0.375, 0.347, 0.304, 0.265, 0.219, 0.138}, {0.449, 0.428, 0.399, 0.373, 0.345, 0.302, 0.263, 0.218, 0.137}, {0.445, 0.425, 0.396, 0.371, 0.343, 0.3, 0.262, 0.216, 0.136}, {0.444, 0.424, 0.394, 0.37, 0.341, 0.299, 0.26, 0.215, 0.135}, {0.443, 0.422, 0.393, 0.367, 0.339, 0.297, 0.259, 0.214, 0.134}, {0.44, 0.42, 0.391, 0.366, 0.338, 0.295, 0.257, 0.212, 0.133}, {0.437, 0.417, 0.388, 0.363, 0.336, 0.294, 0.256, 0.211, 0.133}, {0.436, 0.416, 0.387, 0.362, 0.334, 0.292, 0.254, 0.21, 0.132}, {0.434, 0.414, 0.385, 0.36, 0.332, 0.29, 0.253, 0.208, 0.131}, {0.434, 0.414, 0.383, 0.359, 0.331, 0.289, 0.252, 0.208, 0.13}, {0.43, 0.41, 0.381, 0.357, 0.329, 0.288, 0.25, 0.206, 0.129}, {0.429, 0.41, 0.38, 0.356, 0.328, 0.287, 0.249, 0.205, 0.129}, {0.429, 0.408, 0.379, 0.355, 0.327, 0.286, 0.248, 0.204, 0.128}, {0.425, 0.406, 0.377, 0.352, 0.325, 0.284, 0.247, 0.203, 0.127}, {0.424, 0.404, 0.376, 0.351, 0.324, 0.283, 0.246, 0.202, 0.126}, {0.422, 0.403, 0.375, 0.35, 0.324, 0.282, 0.245, 0.202, 0.126}, {0.422, 0.403, 0.374, 0.349, 0.321, 0.28, 0.244, 0.201, 0.125}, {0.42, 0.4, 0.371, 0.347, 0.32, 0.279, 0.243, 0.199, 0.125}, {0.417, 0.397, 0.37, 0.346, 0.319, 0.278, 0.242, 0.199, 0.124}, {0.416, 0.397, 0.368, 0.344, 0.317, 0.276, 0.24, 0.198, 0.123}, {0.416, 0.396, 0.367, 0.343, 0.316, 0.276, 0.24, 0.197, 0.123}, {0.414, 0.393, 0.366, 0.342, 0.315, 0.275, 0.238, 0.196, 0.122}, {0.41, 0.392, 0.365, 0.341, 0.314, 0.273, 0.238, 0.195, 0.122}, {0.412, 0.392, 0.363, 0.339, 0.313, 0.272, 0.236, 0.194, 0.121}, {0.409, 0.39, 0.361, 0.337, 0.312, 0.271, 0.236, 0.193, 0.12}, {0.409, 0.389, 0.361, 0.338, 0.311, 0.271, 0.235, 0.193, 0.12}, {0.408, 0.389, 0.36, 0.337, 0.31, 0.27, 0.234, 0.192, 0.119}, {0.406, 0.387, 0.359, 0.335, 0.308, 0.268, 0.233, 0.191, 0.119}, {0.406, 0.387, 0.358, 0.335, 0.308, 0.267, 0.232, 0.19, 0.118}, {0.404, 0.384, 0.356, 0.333, 0.307, 0.267, 0.231, 0.19, 0.118}, {0.403, 0.383, 0.356, 0.332, 0.306, 0.266, 0.231, 0.189, 0.117}, {0.402, 0.383, 0.355, 0.331, 0.304, 0.265, 0.23, 0.188, 0.117}, {0.4, 0.38, 0.353, 0.33, 0.304, 0.264, 0.229, 0.188, 0.117}, {0.4, 0.381, 0.353, 0.329, 0.303, 0.263, 0.228, 0.187, 0.116}, {0.398, 0.38, 0.352, 0.328, 0.302, 0.262, 0.227, 0.187, 0.116}, {0.397, 0.378, 0.351, 0.327, 0.301, 0.262, 0.227, 0.186, 0.115}, {0.397, 0.377, 0.35, 0.326, 0.3, 0.261, 0.226, 0.185, 0.115}, {0.394, 0.376, 0.348, 0.325, 0.299, 0.26, 0.225, 0.184, 0.114}, {0.394, 0.375, 0.347, 0.324, 0.298, 0.259, 0.224, 0.184, 0.114}, {0.393, 0.374, 0.346, 0.323, 0.297, 0.258, 0.224, 0.183, 0.113}, {0.394, 0.374, 0.345, 0.322, 0.297, 0.258, 0.223, 0.183, 0.113}, {0.391, 0.373, 0.345, 0.322, 0.296, 0.257, 0.223, 0.182, 0.113}, {0.391, 0.372, 0.344, 0.32, 0.295, 0.256, 0.222, 0.181, 0.112}, {0.392, 0.372, 0.343, 0.32, 0.294, 0.256, 0.221, 0.181, 0.112}, {0.389, 0.37, 0.342, 0.319, 0.293, 0.255, 0.221, 0.18, 0.111}, {0.387, 0.368, 0.341, 0.318, 0.292, 0.254, 0.22, 0.18, 0.111}, {0.387, 0.368, 0.341, 0.317, 0.292, 0.253, 0.219, 0.179, 0.111} };
    
    
            /// <summary>
            /// Critical values of the Kolmogorov-Smirnov one-sample test for n=1...20.<para/>
            /// Each column belongs to one level of <see cref="TSignifLevel"/>.
            /// </summary>
            internal static double[,] KolmogSmirnovTable = new double[,] { {0.9, 0.925, 0.95, 0.975, 0.995}, {0.684, 0.726, 0.776, 0.842, 0.929}, {0.565, 0.597, 0.642, 0.708, 0.828}, {0.494, 0.525, 0.564, 0.624, 0.733}, {0.446, 0.474, 0.51, 0.565, 0.669}, {0.41, 0.436, 0.47, 0.521, 0.618}, {0.381, 0.405, 0.438, 0.486, 0.577}, {0.358, 0.381, 0.411, 0.457, 0.543}, {0.339, 0.36, 0.388, 0.432, 0.514}, {0.322, 0.342, 0.368, 0.41, 0.49}, {0.307, 0.326, 0.352, 0.391, 0.468}, {0.295, 0.313, 0.338, 0.375, 0.45}, {0.284, 0.302, 0.325, 0.361, 0.433}, {0.274, 0.292, 0.314, 0.349, 0.418}, {0.266, 0.283, 0.304, 0.338, 0.404}, {0.258, 0.274, 0.295, 0.328, 0.392}, {0.25, 0.266, 0.286, 0.318, 0.381}, {0.244, 0.259, 0.278, 0.309, 0.371}, {0.237, 0.252, 0.272, 0.301, 0.363}, {0.231, 0.246, 0.264, 0.294, 0.356} };
    
            /// <summary>
            /// This is 1 / sqrt(2 pi), the peak height of the standard normal density.
            /// </summary>
            internal static double InvSqrt2Pi = 0.3989422804014327;

            /// <summary>
            /// These six coefficients are the series terms of the ln Gamma approximation in
            /// LnGamma. Its loop runs j = 1...6, so changing the count means changing that loop
            /// bound too.
            /// </summary>
            internal static double[] LanczosCoefficients = new double[] { 76.18009173, -86.50532033, 24.01409822, -1.231739516, 0.00120858003, -5.36382e-06 };


            /// <summary>
            /// Critical value of the Dean &amp; Dixon test for the given number of data points and level of significance.
            /// </summary>
            /// <param name="NData">Number of data points</param>
            /// <param name="SigLevel">Level of significance</param>
            /// <returns>double, -1.0, if NData lies outside of 3...100</returns>
            public static double DeanDixonCriticalValues(int NData, TSignifLevelEx SigLevel)
            {
                double result;

                // Each table starts at its own lowest n, so the row is NData minus that start, for
                // example NData 9 takes row 1 of DeanDixonTable11. SigLevel is cast straight to a
                // column index, so the enum order must match the nine table columns.
                if (NData >= 3 && NData <= 7)
                    result = DeanDixonTable10[NData - 3, (int)SigLevel];
                else if (NData >= 8 && NData <= 10)
                    result = DeanDixonTable11[NData - 8, (int)SigLevel];
                else if (NData >= 11 && NData <= 13)
                    result = DeanDixonTable21[NData - 11, (int)SigLevel];
                else if (NData >= 14 && NData <= 100)
                    result = DeanDixonTable22[NData - 14, (int)SigLevel];
                else
                    result = -1.0;

                // -1.0 marks "no table value" for NData below 3 or above 100. Callers must test
                // for it before comparing a statistic against it.
                return result;
            }


            // index of the first element holding the value, or the last index if there is none
            internal static int FindValueIndex(ref DataSeries series, double value)
            {
                // Search starts at 1 because TVector is 1-based. If the value never matches, the
                // loop stops at NrOfElem and returns that last index. With duplicates, the first
                // matching position is returned.
                int index = 1;

                // Equality is exact. This works only because the value searched for was copied
                // from this same series, not recomputed.
                while (series.Data[index] != value && index < series.Data.NrOfElem)
                    index++;

                return index;
            }


            /// <summary>
            /// Dean &amp; Dixon test for an outlier at the lower or upper end of a data set.
            /// </summary>
            /// <param name="Data">Data set containing 3...100 data points</param>
            /// <param name="SigLevel">Level of significance</param>
            /// <param name="Statistic">Returns the calculated statistic</param>
            /// <returns>int, 0, when no outlier exists. Otherwise, the index of the outlier within the data set</returns>
            /// <exception cref="ETorvaTiaError">Number of data points is below 3 or above 100</exception>
            public static int DeanDixonTest(ZenlaVex.TVector Data, TSignifLevelEx SigLevel, ref double Statistic)
            {
                // DataSeries only wraps the caller's vector, so FindValueIndex can map a sorted
                // value back to its position in the unsorted input.
                DataSeries series = new DataSeries();
                TVector sorted;
                int n, extremeIx;
                double lowRatio, highRatio, critValue;
                int Result = 0;

                series.Data = Data;
                Statistic = 0.0;
                n = series.Data.NrOfElem;
                if (n < 3)
                    throw new ETorvaTiaError("DeanDixonTest: number of data points is too low");
                if (n > 100)
                    throw new ETorvaTiaError("DeanDixonTest: number of data points is too high");

                // The test works on a sorted copy so the caller's Data keeps its order, and the
                // returned index refers to that original order.
                sorted = new TVector(null);
                sorted.NrOfElem = series.Data.NrOfElem;
                sorted.CopyFrom(series.Data, 1, n, 1);
                sorted.SortElems(true, 1, n);

                // The Dixon ratio form changes with n: gap to the nearest neighbour for 3...7,
                // excluding one opposite extreme for 8...10, gap over two for 11...13, and
                // excluding two opposite extremes from 14 on. Each form has its own critical
                // table.
                if (n <= 7)
                {
                    // A zero range, such as all values equal, would divide by zero. Both ratios
                    // become 0 instead, and no outlier can be reported.
                    if (sorted[n] - sorted[1] == 0.0)
                    {
                        lowRatio = 0.0;
                        highRatio = 0.0;
                    }
                    else
                    {
                        // Example for n = 5 with sorted values 1, 2, 3, 4, 10: lowRatio =
                        // (2-1)/(10-1) = 0.111 and highRatio = (10-4)/(10-1) = 0.667. The high end
                        // becomes the candidate.
                        lowRatio = (sorted[2] - sorted[1]) / (sorted[n] - sorted[1]);
                        highRatio = (sorted[n] - sorted[n - 1]) / (sorted[n] - sorted[1]);
                    }
                    critValue = DeanDixonTable10[n - 3, (int)SigLevel];
                }
                else if (n <= 10)
                {
                    // The low and high denominators can differ from here on, so each one gets its
                    // own zero guard.
                    if (sorted[n - 1] - sorted[1] == 0.0)
                        lowRatio = 0.0;
                    else
                        lowRatio = (sorted[2] - sorted[1]) / (sorted[n - 1] - sorted[1]);
                    if (sorted[n] - sorted[2] == 0.0)
                        highRatio = 0.0;
                    else
                        highRatio = (sorted[n] - sorted[n - 1]) / (sorted[n] - sorted[2]);
                    critValue = DeanDixonTable11[n - 8, (int)SigLevel];
                }
                else if (n <= 13)
                {
                    if (sorted[n - 1] - sorted[1] == 0.0)
                        lowRatio = 0.0;
                    else
                        lowRatio = (sorted[3] - sorted[1]) / (sorted[n - 1] - sorted[1]);
                    if (sorted[n] - sorted[2] == 0.0)
                        highRatio = 0.0;
                    else
                        highRatio = (sorted[n] - sorted[n - 2]) / (sorted[n] - sorted[2]);
                    critValue = DeanDixonTable21[n - 11, (int)SigLevel];
                }
                else
                {
                    if (sorted[n - 2] - sorted[1] == 0.0)
                        lowRatio = 0.0;
                    else
                        lowRatio = (sorted[3] - sorted[1]) / (sorted[n - 2] - sorted[1]);
                    if (sorted[n] - sorted[3] == 0.0)
                        highRatio = 0.0;
                    else
                        highRatio = (sorted[n] - sorted[n - 2]) / (sorted[n] - sorted[3]);
                    critValue = DeanDixonTable22[n - 14, (int)SigLevel];
                }

                // Only the larger ratio is tested. On a tie the low end is chosen, because the
                // comparison is strict.
                if (highRatio > lowRatio)
                {
                    Statistic = highRatio;
                    extremeIx = n;
                }
                else
                {
                    Statistic = lowRatio;
                    extremeIx = 1;
                }

                // The comparison with the critical value is strict. A statistic exactly at the
                // critical value is not an outlier, and the result stays 0, which can never be a
                // valid 1-based index.
                if (Statistic > critValue)
                    Result = FindValueIndex(ref series, sorted[extremeIx]);

                // The sorted copy is released here. Any exception thrown between its creation and
                // this line would skip this call.
                sorted.Free();
                return Result;
            }
    
    
            /// <summary>
            /// Kolmogoroffs test takes the biggest absolute difference between the cumulative probabilities to base its 
            /// test decision. This method returns critical values for this difference at the quality levels given in 
            /// <see cref="TSignifLevel"/>.
            /// </summary>
            /// <param name="SampleSize"></param>
            /// <param name="alpha"></param>
            /// <returns>double, -1.0 if no critical value is known for alpha</returns>
            public static double KolmogSmir1SampleTestStat(int SampleSize, TSignifLevel alpha)
            {
                Double result = -1.0;
                // For n = 1...20 the table value is used, with alpha cast to a column index. Above
                // 20, and for n below 1, the asymptotic c / sqrt(n) form applies. For example, n =
                // 25 at Dot05 gives 1.358 / 5 = 0.2716.
                if (SampleSize >= 1 && SampleSize <= 20)
                    result = KolmogSmirnovTable[SampleSize - 1, (int)alpha];
                else
                    switch (alpha)
                    {
                        case TSignifLevel.Dot20:
                            result = 1.073d / Math.Sqrt((double)SampleSize);
                            break;
                        case TSignifLevel.Dot15:
                            result = 1.138d / Math.Sqrt((double)SampleSize);
                            break;
                        case TSignifLevel.Dot10:
                            result = 1.224d / Math.Sqrt((double)SampleSize);
                            break;
                        case TSignifLevel.Dot05:
                            result = 1.358d / Math.Sqrt((double)SampleSize);
                            break;
                        case TSignifLevel.Dot01:
                            result = 1.628d / Math.Sqrt((double)SampleSize);
                            break;
                    }
                return result;
            }
    

            /// <summary>
            /// Upper and lower probabilities where the normal distribution function delivers inverted density 
            /// function values (lower probability) and inverted probability integral values (upper probability).<para/>
            /// The main internal use is the calculation of a start value for the NDistriQuantile() function.<para/>
            /// Source: <see cref="USTATMOD.pas"/>
            /// </summary>
            /// <param name="p">Probability value p element of (0,1) to look up the inverted density function value<para/>
            /// The result is provided for a normal distribution with zero expectation value and unit standard 
            /// deviation, just like the one used by NDistriDensity() </param>
            /// <returns>double, 0.0, if the probability value to look up lies outside of (0,1)</returns>
            internal static double nDistriQuantileHastings(double p)
            {
                double result;
                int lookup;
                double intermed,intermed1;


                // 1. make screened pre-calculations
                if (p > 0.0 && p < 1.0)
                {
                    lookup = 1;
                    // The rational approximation is built for the upper half. Below 0.5 the
                    // probability is mirrored and the sign flipped, using symmetry about 0.
                    if (p < 0.5)
                    {
                        p = 1.0 - p;
                        lookup = -1;
                    }
                    // Worked example p = 0.975: intermed1 = -2 ln 0.025 = 7.378 and intermed =
                    // 2.716. The fraction is 4.772 / 6.314 = 0.756, so the result is 2.716 - 0.756
                    // = 1.960.
                    intermed1 = -2.0 * Math.Log(1.0 - p);
                    intermed = Math.Sqrt(intermed1);

                    // 2. calculate inverted density function value
                    result = lookup * (intermed - (2.515517 + 0.802853 * intermed + 0.010328 * intermed1) / (1.0 + 1.432788 * intermed + intermed1 * (0.189269 + 0.001308 * intermed)));
                }
                else
                    result = 0.0;

                return result;
            }


            /// <summary>
            /// Inverted function of <see cref="nDistriIntegral"/> (probability integral).<para/>
            /// The result of this function is the value to the given probability p, which represents the probability 
            /// integral of the normal distribution. Since this inversion is implemented based on approximations which are
            /// not bijective, the solution is not unambigous in all cases and some dependence on the initial values can
            /// be shown.<para/>
            /// Source: <see cref="USTATMOD.pas"/></summary>
            /// <param name="p">Probability value p element of (0,1) to look up the inverted probability integral value</param>
            /// <returns>double, 0.0, if the probability value to look up lies outside of (0,1).<para/>
            /// The result is provided for a normal distribution with zero expectation value and unit standard 
            /// deviation, just like the one used by <see cref="nDistriIntegral"/></returns>
            public static double nDistriQuantile(double p)
            {
                double result = default;
                double r, l, probe;
                double smallTest;

                if (p > 0.0 && p < 1.0)
                {
                    // use 2001-06-20 preoptimasation of the begin value for the serial interval halving
                    result = nDistriQuantileHastings(p);

                    // The bisection bracket is +-10% around the start value, but at least +-0.01
                    // so it does not collapse near 0. From 1.96 it runs from 1.764 to 2.156.
                    smallTest = Math.Abs(result);
                    if (smallTest < 0.1)
                        smallTest = 0.1;

                    l = result - 0.1 * (smallTest);
                    r = result + 0.1 * (smallTest);

                    // This is plain interval halving on nDistriIntegral, which rises with its
                    // argument. When probe > p the value lies to the left, so r moves in. It also
                    // ends once the interval is down to rounding level, since for very small p the
                    // integral is too coarse to meet the relative test.
                    do
                    {
                        result = (r + l) / 2.0;
                        probe = nDistriIntegral(result);
                        if (probe > p)
                            r = result;
                        else
                            l = result;
                    }
                    while(!(Math.Abs(probe - p) / p < 1e-8 || r - l <= 1e-15 * Math.Abs(result)));
                }
                else
                    result = 0.0;

                return result;
            }
    

            /// <summary>
            /// Returns the value of the Weibull distribution density function for one data point.</summary>
            /// <param name="x">Point where the Weibull density is to be calculated</param>
            /// <param name="beta">Form parameter, if the value is one, the Weibull density becomes the 
            /// E-distribution density</param>
            /// <param name="eta">Scaling parameter</param>
            /// <returns>double, 0.0, if x &lt;= 0.0 or if Eta &lt;= 0.0, otherwise Weibull density value for this 
            /// distribution and X</returns>
            public static double WeibullDensity(double x, double beta, double eta)
            {
                double result;

                // The density is beta x^(beta-1) / eta^beta * exp(-(x/eta)^beta), with powers
                // taken through Exp and Log, which is why x and eta must be positive. Example x =
                // eta = 1, beta = 2: 2 * e^-1 = 0.7358.
                if (x > 0.0 && eta > 0.0)
                    result = beta * Math.Exp((beta - 1.0) * Math.Log(x)) / Math.Exp(beta * Math.Log(eta)) * Math.Exp(-Math.Exp(beta * Math.Log((x) / (eta))));
                else
                    result = 0.0;

                return result;
            }                   

    
            /* continued fraction of the incomplete Gamma function */
            internal static double GammaContinuedFraction(double x, double a)
            {
                int i;
                // intermed holds 1 / p from the previous step. Multiplying the new terms by it
                // rescales numerator and denominator each pass so they do not overflow.
                double intermed = 1.0, Gamma = 1.0, GammaSave = 0.0, p = default, q, lgStep, b;
                bool done;

                p = x;
                q = 1.0;
                b = 0.0;
                lgStep = 0.0;
                i = 1;
                done = false;

                // At most 99 passes are made. If the relative change never drops below 1e-8, the
                // last estimate is returned unchanged.
                while (i < 100 && !done)
                {
                    Gamma = (p + Gamma * (i - a)) * intermed;
                    p = x * Gamma + i * intermed * p;
                    b = (q + b * (i - a)) * intermed;
                    q = x * b + i * intermed * q;
                    // When p is 0, rescaling and the convergence test are skipped for this pass
                    // and lgStep keeps its previous value.
                    if (p != 0.0)
                    {
                        intermed = 1.0 / p;
                        lgStep = q * intermed;
                        if (Math.Abs((lgStep - GammaSave) / lgStep) < 1e-8)
                            done = true;
                        GammaSave = lgStep;
                    }
                    i++;
                }
                return lgStep;
            }
    
            /* series of the incomplete Gamma function */
            internal static double GammaSeries(double x, double a)
            {
                double intermed2, sum2;
                bool done;

                // The series starts with term 1/a. Each term is multiplied by x / (a + k), and the
                // sum ends once a term falls below 1e-8 of the running sum.
                intermed2 = 1.0 / a;
                sum2 = intermed2;
                done = false;
                int i = 1;

                while (i < 100 && !done)
                {
                    a = a + 1.0;
                    intermed2 = x * intermed2 / a;
                    sum2 = sum2 + intermed2;
                    if (Math.Abs(intermed2) < Math.Abs(sum2) * 1E-8)
                        done = true;
                    i++;
                }
                return sum2;
            }

            /// <summary>
            /// Incomplete Gamma Integral (TsubS, Lehmacher version 5-1993 p. 328)<para/>
            /// Required for chi2 distribution and F distribution calculation and thus statistics tests which refer 
            /// to chi2 and F distribution<para/>
            /// Source: <see cref="USTATMOD.pas"/></summary>
            /// <param name="x">Upper functional limit</param>
            /// <param name="a">Typically half of the number of degrees of freedom (df)</param>
            /// <returns>double, Value of the incomplete Gamma integral</returns>
            public static double IncompleteGamma(double x, double a)
            {
                double result;
                // Non-positive x or a return 0 rather than an error. This gives the regularised
                // lower integral P(a, x).
                if (x <= 0 || a <= 0)
                    result = 0.0;
                else
                    if (x < a + 1.0)
                        result = Math.Exp(-x + a * Math.Log(x) - LnGamma(a)) * GammaSeries(x, a);
                    else
                        result = 1.0 - Math.Exp(-x + a * Math.Log(x) - LnGamma(a)) * GammaContinuedFraction(x, a);

                return result;
            }
    
            /// <summary>
            /// Error function<para/>
            /// <code>z =  1/sqrt(2 pi) ex[-1/2 x^2]</code><para/> <para/>
            /// X is an element of interval [0...1], with a good approximation possibile beginning with X&gt;=0.2<para/>
            /// Source: <see cref="USTATMOD.pas"/></summary>
            /// <param name="x">Value for which the Erf shall be calculated</param>
            /// <returns>double, Value of the Erf</returns>
            public static double Erf(double x)
            {
                double result;
                // erf(x) equals P(0.5, x^2). Because x*x drops the sign, odd symmetry is restored
                // by negating for x < 0.
                if (x < 0.0)
                    result = -IncompleteGamma(x * x, 0.5);
                else
                    result = IncompleteGamma(x * x, 0.5);
                return result;
            }
    

            /// <summary>
            /// Approximation for the Error function<para/>
            /// Source: Ref. 'Computational Recipes', alternative Implementation, for x &gt; 0.2 approximation with a 
            /// high accuracy.<para/>
            /// The result deviates from Erf(x) only of the 7th digit.</summary>
            /// <param name="x">Value for which the Erf shall be calculated</param>
            /// <returns>double, Approximated value of the Erf</returns>
            public static double ErfApprox(double x)
            {
                double Result, t;
                double z;
          
                // The polynomial approximates erfc(|x|). For x < 0 the identity erfc(-z) = 2 -
                // erfc(z) is applied, and 1 - erfc gives erf.
                z = Math.Abs(x);
                t = 1.0 / (1.0 + 0.5 * z);
                Result = t * Math.Exp(-z * z + -1.26551223 + t * (1.00002368 + t * (0.37409196 + t * (0.09678418 + t * (-0.18628806 + t * (0.27886807 + t * (-1.13520398 + t * (1.48851587 + t * (-0.82215223 + t * 0.17087277)))))))));
                if (x < 0.0)
                    Result = 2.0 - Result;
                Result = 1.0 - Result;
                return Result;
            }
    
            /// <summary>
            /// Standard normal distribution density function NDistriDensity for u.<para/>
            /// See <see href="USTATMOD.pas">USTATMOD.pas</see> for implementation.</summary>
            /// <param name="u"></param>
            /// <returns>double, standard normal distribution density</returns>
            public static double nDistriDensity(double u)
            {
                return InvSqrt2Pi * Math.Exp(-0.5 * (u * u));
            }
    
            /// <summary>
            /// Normal distribution probability integral<para/>
            /// See <see href="USTATMOD.pas">USTATMOD.pas</see> for implementation.</summary>
            /// <param name="u">Value u</param>
            /// <returns>double</returns>
            public static double nDistriIntegral(double u)
            {
                double result;
                // This is Phi(u) = (1 + sign(u) * P(0.5, u^2 / 2)) / 2. At u = 0 both branches
                // give 0.5, since IncompleteGamma returns 0 for x = 0.
                if (u > 0.0)
                    result = 0.5 * (1.0 + IncompleteGamma(0.5 * (u * u), 0.5));
                else
                    result = 0.5 * (1.0 - IncompleteGamma(0.5 * (u * u), 0.5));
                return result;
            }


            /// <summary>
            /// Natural logarithm of the Gamma function, <code>LnGamma = ln(Gamma)</code><para/> <para/>
            /// Source: <see cref="USTATMOD.pas"/></summary>
            /// <param name="x">Value for which LnGamma shall be calculated</param>
            /// <returns>double</returns>
            public static double LnGamma(double x)
            {
                int j;
          
                double Result;
          
                // 0 is returned for x <= 0 instead of an error, so callers cannot tell that case
                // from x = 1 or x = 2, where ln Gamma is also 0.
                if (x <= 0)
                    Result = 0.0;
                else
                {
                    double intermed;
                    intermed = 1.0;
                    j = 1;
                    do
                    {
                        // The denominators are x, x+1, ..., x+5, matching the six coefficients.
                        // The result is ln Gamma(x) itself, for example LnGamma(5) = ln 24 =
                        // 3.178.
                        intermed = intermed + LanczosCoefficients[j-1] / (j + x - 1.0);
                        j++;
                    }
                    while(j != 7);
                    // 2.5066282746310007 is sqrt(2 pi). The x + 4.5 term is the Lanczos shift that
                    // goes with these coefficients.
                    Result = (x - 0.5) * Math.Log(x + 4.5) - x - 4.5 + Math.Log(intermed * 2.5066282746310007);
                }
          
                return Result;
            }
        

            /// <summary>
            /// Calculation of the Q value of two samples as shown in p. 603 in Statistische Methoden, 1992, 7. Edition
            /// The formula for Q was initiated and derived by Ronald A. Fisher.<para/>
            /// Required for Mann-Whitney-Iman-Conover test, etc.<para/>
            /// 
            /// Source: <see cref="USTATMOD.pas"/></summary>
            /// <param name="m1">Mean of the first array of data points</param>
            /// <param name="m2">Mean of the second array of data points</param>
            /// <param name="s1">Standard deviation of the first array of data points</param>
            /// <param name="s2">Standard deviation of the second array of data points</param>
            /// <returns></returns>
            public static double CalcFishQ(double m1, double m2, double s1, double s2)
            {
                double Result;
          
                Result = s1 * s1 + s2 * s2;
                // The summed variances are floored at 1e-6 so equal constant samples do not divide
                // by zero. Example m1 = 10, m2 = 8, s1 = s2 = 1 gives 4 / 2 = 2.
                if (Result < 1E-6)
                    Result = 1E-06;
                Result = (m1 - m2) * (m1 - m2) / Result;
          
                return Result;
            }
    

            /// <summary>
            /// The binomial coefficient as the number of ways in which this number of elements can be removed from the total number.<para/>
            /// 
            /// Source: <see cref="USTATMOD.pas"/></summary>
            /// <para>'Events', 'unordered', 'not-immediately-successive', 'each event may be selected only once', 
            /// 'duplication is not allowed'</para>
            /// 
            /// <param name="n"></param>
            /// <param name="k"></param>
            /// <returns>int. Binomial coefficient</returns>
            public static int BinomCoeff(int n, int k)
            {
                // The log form avoids large factorials, and rounding removes the floating-point
                // error. Example: 5 choose 2 = exp(ln 120 - ln 2 - ln 6) = 10. Invalid n and k
                // give 0, not an error.
                if (n >= 0 && k >= 0 && n >= k)
                    return (int)Math.Round(Math.Exp(LnGamma(n + 1) - LnGamma(k + 1) - LnGamma(n - k + 1)));
                else
                    return 0;
            }
    

            /// <summary>
            /// Natural logarithm of Binomial coefficient.<para/>
            /// 
            /// Source: <see cref="USTATMOD.pas"/></summary>
            /// <see cref="BinomCoeff"/>
            /// <param name="n"></param>
            /// <param name="k"></param>
            /// <returns></returns>
            public static double LnBinomCoeff(int n, int k)
            {
                // 0.0 for invalid arguments is also the value ln(1) for valid cases such as k = 0,
                // so the two cannot be told apart.
                if (n >= 0 && k >= 0 && n >= k)
                    return LnGamma(n + 1) - LnGamma(k + 1) - LnGamma(n - k + 1);
                else
                    return 0.0;
            }
    

            /// <summary>
            /// Calculates the natural logarithm of the beta function, requires calculation of the ln-Gamma function.<para/>
            /// <code>B(z,w) = Gamma(z) Gamma(w) / Gamma(z+w)</code><para/>
            /// 
            /// Source: <see cref="USTATMOD.pas"/></summary>
            /// <param name="z"></param>
            /// <param name="w"></param>
            /// <returns>double. ln of the Beta function</returns>
            public static double LnBeta(double z, double w)
            {
                double Result;
          
                // Zero arguments pass this check, and LnGamma then yields 0 for them.
                if (z >= 0.0 && w >= 0.0)
                    Result = LnGamma(z) + LnGamma(w) - LnGamma(z + w);
                else
                    Result = 0.0;
          
                return Result;
            }
    

            /// <summary>
            /// Continued fraction of the incomplete Beta function.<para/>
            /// 
            /// Source: <see cref="USTATMOD.pas"/></summary>
            /// <param name="x"></param>
            /// <param name="a"></param>
            /// <param name="b"></param>
            /// <returns>double, Value of the continued fraction</returns>
            internal static double BetaContinuedFraction(double x, double a, double b)
            {
                int i;
                double intermed1,lgStep,coeff,intermed2,intermed3;
                double numer, denom;
                double intermed = 1.0;

                intermed = 1.0;
                intermed1 = 1.0;
                lgStep = 1.0;
                // This is the first denominator of the Beta continued fraction. intermed2 is reset
                // to 1.0 after the first pass because later passes are renormalised.
                intermed2 = 1.0 - (a + b) * x / (a + 1.0);
                bool done = false;
                i = 0;

                while (!done && i < 100)
                {
                    i++;
                    // The even step uses d = m (b - m) x / ((a + 2m - 1)(a + 2m)), and the odd
                    // step below uses the negative (a + m)(a + b + m) term. Each pass adds both.
                    coeff = i * (b - i) * x / (a + 2 * i - 1) / (a + 2 * i);
                    numer = lgStep + coeff * intermed;
                    denom = intermed2 + coeff * intermed1;
                    coeff =  -(a + i) * (a + b + i) * x / (a + 2 * i) / (a + 2 * i + 1);
                    intermed = numer / (denom + coeff * intermed2);
                    intermed1 = denom / (denom + coeff * intermed2);
                    intermed3 = lgStep;
                    lgStep = (numer + coeff * lgStep) / (denom + coeff * intermed2);
                    intermed2 = 1.0;
                    if (Math.Abs(lgStep - intermed3) < 1E-08 * Math.Abs(lgStep))
                        done = true;
                }
                return lgStep;
            }
    

            /// <summary>
            /// Calculates the incomplete Beta integral.<para/>
            /// 
            /// Source: <see cref="USTATMOD.pas"/></summary>
            /// <param name="x"></param>
            /// <param name="a"></param>
            /// <param name="b"></param>
            /// <returns>double, Value of the incomplete Beta integral</returns>
            public static double IncompleteBeta(double x, double a, double b)
            {
                double Result, cy;
          
                // x outside [0, 1] is clamped to the limit probabilities 0 and 1 rather than
                // rejected.
                if (x < 0.0)
                    Result = 0.0;
                else if (x > 1.0)
                    Result = 1.0;
                else
                {
                    // At x = 0 or x = 1 the prefactor is set to 0 to avoid Log(0). The branches
                    // below then give exactly 0 and 1.
                    if (x == 0.0 || x == 1.0)
                        cy = 0.0;
                    else
                        cy = Math.Exp(LnGamma(a + b) - LnGamma(a) - LnGamma(b) + a * Math.Log(x) + b * Math.Log(1.0 - x));
                    // The continued fraction converges fast only below (a + 1) / (a + b + 2).
                    // Above that point, I_x(a, b) = 1 - I_(1-x)(b, a) is used with a and b
                    // swapped.
                    if (x < (a + 1.0) / (a + b + 2.0))
                        Result = cy * BetaContinuedFraction(x, a, b) / a;
                    else
                        Result = 1.0 - cy * BetaContinuedFraction(1.0 - x, b, a) / b;
                }
                return Result;
            }
    

            /// <summary>
            /// Fisher-Z-transformation<para/>
            /// <code>z = 1/2 * ln((1+r)/(1-r))</code><para/>
            /// Required for confidence ranges of, for example, correlation coefficients.<para/>
            /// 
            /// Source: <see cref="USTATMOD.pas"/></summary>
            /// <param name="x"></param>
            /// <returns></returns>
            /// <exception cref="ETorvaTiaError">x lies outside of (-1,1)</exception>
            public static double FisherTransform(double x)
            {
                // The open interval is required because ln((1+x)/(1-x)) is infinite at +-1.
                // Example x = 0.5 gives 0.5 ln 3 = 0.5493.
                if (x <= -1.0 || x >= 1.0)
                    throw new ETorvaTiaError("FisherTransform: argument out of range");

                return 0.5 * Math.Log((1.0 + x) / (1.0 - x));
            }
    
            /// <summary>
            /// Inverse Fisher-Z-Transformation<para/>
            /// The result is the actual expectation value estimation based on an arithmetic mean.<para/>
            /// 
            /// Source: <see cref="USTATMOD.pas"/></summary>
            /// <param name="x"></param>
            /// <returns></returns>
            public static double FisherTransformInv(double x)
            {
                // This is tanh(x), the exact inverse of FisherTransform.
                return (Math.Exp(2.0 * x) - 1.0) / (Math.Exp(2.0 * x) + 1.0);
            }

            /// <summary>
            /// Calculates the half-width of a confidence interval with confidence level alpha around the expectation value.<para/>
            /// The result is the half-width of the confidence interval.<para/>
            /// 
            /// Source: <see cref="USTATMOD.pas"/></summary>
            /// <param name="alpha">Confidence level, 95% is usually the best choice</param>
            /// <param name="StdDev">Standard deviation</param>
            /// <param name="NumData">Number of data in the data array</param>
            /// <returns></returns>
            public static double ConfidenceInterval(double alpha, double StdDev, int NumData)
            {
                // alpha is split over both tails. For example alpha = 0.05 uses the 0.975
                // quantile, 1.96, so StdDev 2 and NumData 4 give 1.96 * 2 / 2 = 1.96.
                return nDistriQuantile(1.0 - 0.5 * alpha) * StdDev / Math.Sqrt(NumData);
            }

            /// <summary>
            /// Hypergeometric distribution density function.<br/>
            /// Input:<br/>
            /// p: proportion of successes in the population between 0.0 and 1.0<br/>
            /// npop: Population size.<br/>
            /// nsample: sample size. It must be npop &gt;= nsample.<br/>
            /// k: the argument (integer).<para/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see></summary>
            /// <param name="p"></param>
            /// <param name="npop"></param>
            /// <param name="nsample"></param>
            /// <param name="k"></param>
            /// <returns></returns>
            /// <exception cref="ETorvaTiaError">ETorvaTiaError: probability p must be between 0.0 and 1.0</exception>
            /// <exception cref="ETorvaTiaError">ETorvaTiaError: npop must be greater than 0</exception>
            /// <exception cref="ETorvaTiaError">ETorvaTiaError: nsample must not be greater than npop</exception>
            /// <exception cref="ETorvaTiaError">ETorvaTiaError: nsample must not be less than 1</exception>
            public static double HyperGeoDistriDensity(double p, int npop, int nsample, int k)
            {
                double Result, x1;
                int s1;
          
                if (p < 0.0 || p > 1.0)
                    throw new ETorvaTiaError("HyperGeoDistriDensity: probability p must be between 0.0 and 1.0");

                // The number of successes in the population is p * npop rounded to the nearest
                // integer.
                s1 = (int)Math.Round(p * npop);
                if (npop < 1)
                    throw new ETorvaTiaError("HyperGeoDistriDensity: npop must be greater than 0");

                if (nsample > npop)
                    throw new ETorvaTiaError("HyperGeoDistriDensity: nsample must not be greater than npop");

                if (nsample < 1)
                    throw new ETorvaTiaError("HyperGeoDistriDensity: nsample must not be less than 1");

                // Outside the support, max(0, nsample - (npop - s1)) <= k <= min(s1, nsample), the
                // density is 0. Inside it is C(s1, k) C(npop - s1, nsample - k) / C(npop,
                // nsample), computed in logs.
                if (k >= 0 && k <= s1 && k <= nsample && k >= nsample - (npop - s1))
                {
                    // Example npop = 10, p = 0.3 (s1 = 3), nsample = 4, k = 1: 3 * 35 / 210 = 0.5.
                    x1 = LnGamma(s1 + 1) - LnGamma(k + 1) - LnGamma(s1 - k + 1) + LnGamma(npop - s1 + 1) - LnGamma(nsample - k + 1) - LnGamma(npop - s1 - nsample + k + 1) - LnGamma(npop + 1) + LnGamma(nsample + 1) + LnGamma(npop - nsample + 1);
                    Result = Math.Exp(x1);
                }
                else
                    Result = 0.0;

                return Result;
            }

            /// <summary>
            /// Chi2 distribution density integral<br/>
            /// The probability of achieving a chi-squared &lt;= chi2 is calculated using the incomplete Gamma integral.<br/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see><para/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</para></summary>
            /// <param name="chi2"></param>
            /// <param name="df"></param>
            /// <returns></returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static double chi2DistriIntegral(double chi2, int df)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("chi2DistriIntegral"));
            }

            /// <summary>
            /// Chi2 distribution density.<br/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see><para/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</para></summary>
            /// <param name="chi2"></param>
            /// <param name="df">Degrees of freedom (df)= (number of data points - 1)</param>
            /// <returns></returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static double Chi2DistriDensity(double chi2, int df)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("chi2DistriDensity"));
            }

            /// <summary>
            /// Quantiles (inverted integrals) of the Chi2 distribution.<br/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see><para/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</para></summary>
            /// <param name="p">Probability value p element of (0,1) to look up x in chi2DistriIntegral(x) == p</param>
            /// <param name="df">Degrees of freedom (df)</param>
            /// <returns>Quantil</returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static double chi2DistriQuantile(double p, int df)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("Chi2DistriQuantile"));
            }

            /// <summary>
            /// Density function of the F distribution.<br/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see> with other calculations of HYPGEFUNC.EXE<br/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</summary>
            /// <param name="F"></param>
            /// <param name="df1"></param>
            /// <param name="df2"></param>
            /// <returns></returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static double FDistriDensity(double F, int df1, int df2)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("FDistriDensity"));
            }
    
            /// <summary>
            /// Integral over the density function of the F distribution.<br/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see><para/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</para></summary>
            /// <param name="F"></param>
            /// <param name="df1"></param>
            /// <param name="df2"></param>
            /// <returns></returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static double FDistriIntegral(double F, int df1, int df2)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("FDistriIntegral"));
            }
    
            /// <summary>
            /// Quantiles of the F distribution.<br/>
            /// Source: USTATMOD<br/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</summary>
            /// <param name="p"></param>
            /// <param name="df1"></param>
            /// <param name="df2"></param>
            /// <returns></returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static double FDistriQuantile(double p, int df1, int df2)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("FDistriQuantile"));
            }
    
            /// <summary>
            /// Calculates the t-distribution integral.<br/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see><para/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</para></summary>
            /// <param name="t"></param>
            /// <param name="df"></param>
            /// <returns></returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static double tDistriIntegral(double t, int df)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("tDistriIntegral"));
            }
    

            /// <summary>
            /// Calculates the value of the t-distribution density function.<br/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see><para/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</para></summary>
            /// <param name="t"></param>
            /// <param name="df"></param>
            /// <returns></returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static double tDistriDensity(double t, int df)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("tDistriDensity"));
            }
    
            /// <summary>
            /// Calculates the student's t distribution quantiles.<br/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see><para/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</para></summary>
            /// <param name="p"></param>
            /// <param name="df"></param>
            /// <returns></returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static double tDistriQuantile(double p, int df)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("tDistriQuantile"));
            }
    

            /// <summary>
            /// Two-sided or one-sided two-sample test of the expectation value by the Student's t test. 
            /// Version 1.0 of the test assumes identical standard deviations in both datasets, version 2.0 checks 
            /// the standard deviations beforehand; for version 1.0, the result is less in quality when the standard 
            /// deviations are unequal.<br/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see><para/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</para></summary>
            /// <param name="Data1"></param>
            /// <param name="Data2"></param>
            /// <param name="TestType"></param>
            /// <param name="OneSided">If false, a two-sided dataset is assumed<br/>
            /// If true, it tests whether data1 &gt; data2</param>
            /// <param name="Mean1">Returns the mean value of the first record set</param>
            /// <param name="Mean2">Mean value of the second record set</param>
            /// <param name="Stdv1">Standard deviation for the first set of records</param>
            /// <param name="Stdv2">Standard deviation for the second set of records</param>
            /// <param name="MeanDiff">Returns the mean difference</param>
            /// <param name="StdDiff">Returns the standard deviation for the means difference</param>
            /// <param name="tStatistic">Returns the value of the t-test (the manner in which the standard deviations are handled)</param>
            /// <param name="df">Degrees of freedom (df) = number of data points - 1</param>
            /// <returns>double. Probability that the samples come from different distributions</returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static double Perform2SampleTTest(ZenlaVex.TVector Data1, ZenlaVex.TVector Data2, TtTestVersion TestType, bool OneSided, ref double Mean1, ref double Mean2, ref double Stdv1, ref double Stdv2, ref double MeanDiff, ref double StdDiff, ref double tStatistic, ref int df)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("Perform2SampleTTest"));
            }
    

            /// <summary>
            /// Two-sided or one-sided two-sample test of the expectation value by the Student's t test. 
            /// Version 1.0 of the test assumes identical standard deviations in both datasets, version 2.0 checks 
            /// the standard deviations beforehand; for version 1.0, the result is less in quality when the standard 
            /// deviations are unequal.<br/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see><para/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</para></summary>
            /// <param name="Data1"></param>
            /// <param name="Data2"></param>
            /// <param name="TestType"></param>
            /// <param name="OneSided"></param>
            /// <returns>double. Probability</returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static double Perform2SampleTTest(ZenlaVex.TVector Data1, ZenlaVex.TVector Data2, TtTestVersion TestType, bool OneSided)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("Perform2SampleTTest"));
            }
    

            /// <summary>
            /// Mann-Whitney-U test<br/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see><para/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</para></summary>
            /// <param name="Data1"></param>
            /// <param name="Data2"></param>
            /// <param name="OneSided"></param>
            /// <param name="UStatistic">Returns the value of the statistics (U)</param>
            /// <returns>double. Probability that the samples come from different distributions</returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static double PerformMannWhitneyUTest(ZenlaVex.TVector Data1, ZenlaVex.TVector Data2, bool OneSided, ref double UStatistic)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("PerformMannWhitneyUTest"));
            }
    

            /// <summary>
            /// Mann-Whitney-U character. U distribution<br/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see><para/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</para></summary>
            /// <param name="m"></param>
            /// <param name="n"></param>
            /// <param name="prob"></param>
            /// <returns>int. Expected value</returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static int UDistriQuantile(int m, int n, double prob)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("UDistriQuantile"));
            }
    

            /// <summary>
            /// Integral over the U density function.<br/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see><para/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</para></summary>
            /// <param name="U"></param>
            /// <param name="M"></param>
            /// <param name="N"></param>
            /// <returns>double, Integral value</returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static double UDistriIntegral(int U, int M, int N)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("UDistriIntegral"));
            }
    

            /// <summary>
            /// Value of the U density function.<br/>
            /// Source: <see href="USTATMOD.pas">USTATMOD.pas</see><para/>
            /// NOT IMPLEMENTED USE 'USDLSTATMOD'</para></summary>
            /// <param name="U"></param>
            /// <param name="M"></param>
            /// <param name="N"></param>
            /// <returns></returns>
            /// <exception cref="BelsaRel.ESDLError">Incomplete implementation</exception>
            public static double UDistriDensity(int U, int M, int N)
            {
                throw new ESDLError(TorvaTia.GetLightEdMsg("UDistriDensity"));
            }
        
    
            /// <summary>
            /// Critical Grubbs test values, based on the t-distribution.<para/>
            /// The Grubbs test looks for an outlier at any point in a given data set. For the statistic, the maximum
            /// deviation from the arithmetic mean absolute value is divided by the standard deviation. For the critical 
            /// value, the t-distribution is used in a more complex calculation to consider, especially for small 
            /// datasets, that the mean value, in this case also an estimated expectation value, itself has much 
            /// inaccuracy.<para/>
            /// Source: <see href="USDLSTATMOD.pas">USDLSTATMOD.pas</see> (<see href="USTATMODDLL.cpp">USTATMODDLL.cpp</see>)</summary>
            /// <param name="NData"></param>
            /// <param name="alpha"></param>
            /// <param name="twosided"></param>
            /// <returns>double, -1.0 if alpha lies outside of (0,1) or NData &lt;= 2</returns>
            public static double GrubbsCriticalValues(int NData, double alpha, bool twosided)
            {
                int testBasis;
                double Result = -1.0, bt_alpha;
          
                if (alpha > 0.0 && alpha < 1.0)
                {
                    // For the two-sided test alpha is split over both tails and over the NData
                    // candidates before the t quantile is taken.
                    testBasis = 1;
                    if (twosided)
                        testBasis = 2;
                    bt_alpha = tDistriQuantile(1.0 - alpha / testBasis / NData, NData - 2);
                    // The critical value is (n - 1) / sqrt(n) * sqrt(t^2 / (n - 2 + t^2)), with t
                    // the quantile at n - 2 degrees of freedom. For n <= 2 it stays -1.0.
                    if (NData > 2)
                        Result = (NData - 1) / Math.Sqrt((double)NData) * Math.Sqrt(bt_alpha * bt_alpha / (NData - 2 + bt_alpha * bt_alpha));
                }
          
                return Result;
            }


            /// <summary>
            /// Checks a data set for an observation, which has a much larger absolute deviation from the arithmetic mean than all
            /// the other observations (two-sided Grubbs test).<br/>
            /// Source: <see href="USDLSTATMOD.pas">USDLSTATMOD.pas</see> (<see href="USTATMODDLL.cpp">USTATMODDLL.cpp</see>)</summary>
            /// <param name="Data">Data set containing the data points to be tested</param>
            /// <param name="SigLevel">Level of significance, element of (0,1)</param>
            /// <param name="Statistic">Calculated statistics<para/>
            /// If the returned value exceeds the critical value, a deviation point is assumed and the index is returned as 
            /// the function return value. Otherwise, the function returns 0.</param>
            /// <returns>int, 0, when no outliers exist. Otherwise, the index of the outlier within the data set</returns>
            /// <exception cref="ETorvaTiaError">Data.NrOfElem &lt;= 3: Number of data points is too low<br/>
            /// SigLevel lies outside of (0,1)</exception>
            public static int GrubbsTest(ZenlaVex.TVector Data, double SigLevel, ref double Statistic)
            {
                int indef, trueend, index = 0, Result = 0;
                double m = 0.0, s = 0.0, critValue;
                double testSample;

                Statistic = 0.0;
                if (SigLevel <= 0.0 || SigLevel >= 1.0)
                    throw new ETorvaTiaError("GrubbsTest: invalid level of significance");
                // At least four points are required, and a non-positive SigLevel is rejected
                // before any work is done.
                if (Data.NrOfElem <= 3)
                    throw new ETorvaTiaError("GrubbsTest: number of data points is too low");

                // MeanVar returns the variance in s, so the square root is taken to scale the
                // deviations.
                Data.MeanVar(1, Data.NrOfElem, ref m, ref s);
                s = Math.Sqrt(s);
                // If the spread is zero, no deviation can be scaled and 0, meaning no outlier, is
                // returned.
                if (s > 0)
                {
                    indef = 1;
                    trueend = Data.NrOfElem;
                    while (indef != trueend + 1)
                    {
                        testSample = Math.Abs(Data[indef] - m) / s;
                        // The comparison is strict, so among equally extreme points the first
                        // index wins.
                        if (testSample > Statistic)
                        {
                            Statistic = testSample;
                            index = indef;
                        }
                        indef++;
                    }

                    critValue = GrubbsCriticalValues(Data.NrOfElem, SigLevel, true);
                    // Result keeps 0 unless the largest scaled deviation strictly exceeds the
                    // critical value.
                    if (Statistic > critValue)
                        Result = index;
                }
                return Result;
            }


            /// <summary>
            /// Estimates the probability density function based on measurement data<br/>
            /// Source: <see href="USDLSTATMOD.pas">USDLSTATMOD.pas</see> (<see href="USTATMODDLL.cpp">USTATMODDLL.cpp</see>)</summary>
            /// <param name="SampleData"></param>
            /// <param name="Probability"></param>
            /// <param name="LowBorder"></param>
            /// <param name="HighBorder"></param>
            /// <param name="Smoothing"></param>
            /// <param name="WindowWidth"></param>
            /// <param name="Resolution"></param>
            /// <param name="MinDensIx"></param>
            /// <param name="MaxDensIx"></param>
            /// <param name="Feedback"></param>
            public static void EstimateProbDensity(ZenlaVex.TVector SampleData, ref ZenlaVex.TVector Probability, double LowBorder, double HighBorder, double Smoothing, double WindowWidth, int Resolution, ref int MinDensIx, ref int MaxDensIx, BelsaRel.TFeedbackProc Feedback)
            {
                // Resolution is clamped to 10...10000 grid intervals, and a non-positive Smoothing
                // becomes 1.0. A caller's 5 is silently treated as 10.
                if (Resolution < 10)
                    Resolution = 10;
                if (Resolution > 10000)
                    Resolution = 10000;

                if (Smoothing <= 0)
                    Smoothing = 1.0;

                double h, sum;
                TVector SampleWidth = null;
                int i, n;
                int k = 0;
                int step = 0;
                double PMin, PMax;

                // SampleData is sorted ascending in place, so the caller's vector comes back
                // reordered. The neighbour walks below depend on this ordering, because they stop
                // at the first value outside the window.
                SampleData.SortElems(true, 1, SampleData.NrOfElem);
                {
                    SampleWidth = new TVector(null);
                    SampleWidth.NrOfElem = SampleData.NrOfElem;
                    SampleWidth.Fill(WindowWidth);
                    for (i = 1; i <= SampleData.NrOfElem; i++)
                    {
                        sum = 0.0;
                        n = 0;
                        // This walk runs downward from i while values stay within WindowWidth of
                        // SampleData[i]. Each step adds the gap to the next lower neighbour, so
                        // dense regions collect small gaps and get narrow kernels.
                        for (k = i; k >= 2; k--)
                        {
                            if (Math.Abs(SampleData[k] - SampleData[i]) < WindowWidth)
                            {
                                sum = sum + Math.Abs(SampleData[k] - SampleData[k - 1]);
                                n++;
                            }
                            else
                                break;
                        }
                        // This walk runs upward from i on the same window rule. It adds the gap
                        // to the next higher neighbour, so the width for point i averages local
                        // spacing on both sides.
                        for (k = i; k <= SampleData.NrOfElem - 1; k++)
                        {
                            if (Math.Abs(SampleData[k] - SampleData[i]) < WindowWidth)
                            {
                                sum = sum + Math.Abs(SampleData[k] - SampleData[k + 1]);
                                n++;
                            }
                            else
                                break;
                        }
                        // When n stays 0, the width keeps the WindowWidth it was filled with. When
                        // the summed gap is 0, as with several identical values, it uses
                        // WindowWidth / n, so a cluster of duplicates never gets a zero-width
                        // kernel.
                        if (n > 0)
                        {
                            if (sum == 0)
                                SampleWidth[i] = WindowWidth / n;
                            else
                                SampleWidth[i] = sum / n;
                        }
                        // The step counter runs across both phases, N width passes plus Resolution
                        // density passes. This keeps the percentage passed to Feedback rising in
                        // one sweep toward 100.
                        step++;
                        if (Feedback != null)
                            Feedback(null, step, 100 * ((double)step / (double)(SampleData.NrOfElem + Resolution)));
                    }

                    // The result holds Resolution + 1 points, 1-based, because both borders are
                    // included.
                    Probability.NrOfElem = Resolution + 1;
                    PMax = 0;
                    // PMin starts at the largest double and PMax at 0, so the first grid point
                    // always sets MinDensIx. MaxDensIx is set only if some density is above 0, and
                    // strict comparisons keep the first index on ties.
                    PMin = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
                    for (i = 0; i <= Resolution; i++)
                    {
                        // Grid point i sits at LowBorder + i * (HighBorder - LowBorder) /
                        // Resolution and is stored at Probability[i + 1]. For example, LowBorder
                        // 0, HighBorder 10 and Resolution 10 give h = 0, 1, ..., 10 in elements
                        // 1...11.
                        h = LowBorder + i * (HighBorder - LowBorder) / Resolution;
                        sum = 0.0;
                        for (k = 1; k <= SampleData.NrOfElem; k++)
                        {
                            // Each sample's kernel width is Smoothing times its local spacing. If
                            // that product is exactly 0, Smoothing alone is used so the division
                            // in the next lines never sees zero.
                            double replacement = Smoothing * SampleWidth[k];
                            if (replacement == 0)
                                replacement = Smoothing;
                            double dist = (h - SampleData[k]) / replacement;
                            sum = sum + 1 / (replacement) * Math.Exp(-0.5 * (dist * dist));
                        }
                        // This averages N Gaussian kernels, each scaled by 1/width, and multiplies
                        // by the univconst factor. With uc_sqrt2pitom1 as 1/sqrt(2 pi), each
                        // kernel integrates to 1 and the sum to 1/N per sample.
                        Probability[i + 1] = sum * GARLETOR_univconst.Units.GARLETOR_univconst.uc_sqrt2pitom1 / SampleData.NrOfElem;
                        if (Probability[i + 1] > PMax)
                        {
                            PMax = Probability[i + 1];
                            MaxDensIx = i + 1;
                        }
                        if (Probability[i + 1] < PMin)
                        {
                            PMin = Probability[i + 1];
                            MinDensIx = i + 1;
                        }
                        step++;
                        if (Feedback != null)
                            Feedback(null, step, 100 * ((double)step / (double)(SampleData.NrOfElem + Resolution)));
                    }
                }
                {
                    // SampleWidth is a local work vector, so it is freed here. Probability is
                    // owned by the caller and only resized.
                    SampleWidth.Free();
                }
            }
        }
    }
}
