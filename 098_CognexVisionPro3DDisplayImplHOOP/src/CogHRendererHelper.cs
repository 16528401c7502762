/*
 * Static helpers that write HOOPS attributes onto the segment that is currently open: opacity as
 * transmission, geometry colour, a modelling matrix taken from a VisionPro 3D transform,
 * visibility by display state, line and edge weight, and marker size. Only SetOpacityByKey opens
 * and closes a segment itself; every other helper expects the caller to have the target segment
 * open already. SetModelTransform feeds the result of getHOOPSMatrixFromICog3DTransform into
 * setModelMatrix, which unsets the matrix instead of storing an identity.
 */
using System;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{

    internal static class CogHRendererHelper
    {
        internal static void SetOpacityByKey(long key, float opacity)
        {
            // Open and Close must stay paired so the segment the caller had open is current again
            // afterwards.
            HCS.Open_Segment_By_Key(key);
            SetOpacity(opacity);
            HCS.Close_Segment();

        }

        internal static void SetOpacity(float opacity)
        {
            // Transmission is the complement of opacity: opacity 0.25 gives r=g=b=0.75 and opacity
            // 1 gives 0. The invariant culture keeps the decimal point a dot in the attribute
            // string on any locale.
            float value = 1 - opacity;
            HCS.Set_Color(string.Format(System.Globalization.CultureInfo.InvariantCulture, "geometry=(transmission=(r={0} g={0} b={0}))", value));
        }

        internal static void SetColor(Cognex.VisionPro.CogColorConstants color)
        {
            // The value -1 means no colour, so the local geometry colour is removed rather than
            // set.
            if ((int)color != -1)
            {
                Cognex.VisionPro.CogColor4F col = new Cognex.VisionPro.CogColor4F((int)color, 1);
                SetColor(col);
            }
            else
            {
                HCS.UnSet_One_Color("geometry");
            }
        }
        internal static void SetColor(Cognex.VisionPro.CogColor4F c)
        {
            HCS.Set_Color_By_Value("geometry", "RGB", c.Red, c.Green, c.Blue);
        }

        internal static void SetModelTransform(Cognex.VisionPro3D.ICog3DTransform transform)
        {
            if (transform != null)
            {
                setModelMatrix(getHOOPSMatrixFromICog3DTransform(transform));
            }
            else
            {
                setModelMatrix(null);
            }
        }

        private static void setModelMatrix(float[] matrix)
        {
            // A null or wrongly sized array also unsets the modelling matrix.
            if (matrix != null && matrix.Length == 16)
            {
                Boolean isIdentity = true;
                float[] identityMatrix = {
                                            1.0f, 0.0f, 0.0f, 0.0f,
                                            0.0f, 1.0f, 0.0f, 0.0f,
                                            0.0f, 0.0f, 1.0f, 0.0f,
                                            0.0f, 0.0f, 0.0f, 1.0f};
                for (int i = 0; i < 16; i++)
                {
                    // The tolerance is far below float resolution near 1.0, so in practice each
                    // entry must equal the identity exactly for the matrix to count as identity.
                    isIdentity &= System.Math.Abs(identityMatrix[i] - matrix[i]) < 0.0000000001;
                    if (!isIdentity) break;
                }
                if (!isIdentity)
                {
                    HCS.Set_Modelling_Matrix(matrix);
                }
                else
                {
                    // An identity matrix is unset rather than stored, leaving the segment without
                    // a local modelling matrix.
                    HCS.UnSet_Modelling_Matrix();
                }
            }
            else
            {
                HCS.UnSet_Modelling_Matrix();
            }
        }

        internal static float[] getHOOPSMatrixFromICog3DTransform(ICog3DTransform xform)
        {
            Cog3DMatrix3x3 mat;
            Cog3DVect3 trans = new Cog3DVect3();

            // These are exact type checks, so a subclass of any of these types falls into the last
            // branch. A rotation supplies no translation, and an unknown type gets a
            // default-constructed matrix; in both cases the translation stays default-constructed.
            if (xform.GetType() == typeof(Cog3DTransformLinear))
            {
                mat = (xform as Cog3DTransformLinear).GetMatrix();
                trans = (xform as Cog3DTransformLinear).Translation;
            }
            else if (xform.GetType() == typeof(Cog3DTransformRigid))
            {
                mat = (xform as Cog3DTransformRigid).Rotation.GetMatrix();
                trans = (xform as Cog3DTransformRigid).Translation;
            }
            else if (xform.GetType() == typeof(Cog3DTransformRotation))
            {
                mat = (xform as Cog3DTransformRotation).GetMatrix();
            }
            else
            {
                mat = new Cog3DMatrix3x3();
            }

            float[] res = { 1f, 0f, 0f, 0f,
                             0f, 1f, 0f, 0f, 
                             0f, 0f, 1f, 0f,
                            0f, 0f, 0f, 1f };

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // The 3x3 is written transposed relative to GetElement's argument order:
                    // res[4] (i=1, j=0) receives GetElement(0, 1). The translation then fills
                    // elements 12 to 14, the fourth row of the 16-element array.
                    res[i * 4 + j] = (float)mat.GetElement(j, i);
                }
            }

            res[12] = (float)trans.X;
            res[13] = (float)trans.Y;
            res[14] = (float)trans.Z;

            return res;

        }

        internal static void SetVisibility(bool visible, Cog3DGraphicDisplayStateConstants displayState)
        {
            if (!visible)
            {
                HCS.Set_Visibility("geometry = off");
                // Locking visibility keeps subsegments from switching their geometry back on while
                // this segment is hidden.
                HCS.Set_Rendering_Options("attribute lock = visibility");
            }
            else
            {
                // This removes every attribute lock on the segment, not only the visibility lock
                // set when hiding.
                HCS.UnSet_One_Rendering_Option("attribute lock");

                // A display state not listed here leaves the segment's visibility setting
                // unchanged; Default removes the setting so the value is inherited.
                switch (displayState)
                {
                    case Cog3DGraphicDisplayStateConstants.Default:
                        HCS.UnSet_Visibility();
                        break;
                    case Cog3DGraphicDisplayStateConstants.Solid:
                        HCS.Set_Visibility("faces=on,edges=off,lines=off,markers=off,vertices=off");
                        break;
                    case Cog3DGraphicDisplayStateConstants.Wireframe:
                        HCS.Set_Visibility("faces=on,edges=on,lines=on,markers=off,vertices=off");
                        break;
                    case Cog3DGraphicDisplayStateConstants.PointCloud:
                        HCS.Set_Visibility("faces=off,edges=on,lines=on,markers=off,vertices=off");
                        break;
                    case Cog3DGraphicDisplayStateConstants.PointCloudMarker:
                        HCS.Set_Visibility("faces=off,edges=off,lines=off,markers=on,vertices=on");
                        break;
                }
            }
        }

        internal static void SetLineWidth(double width)
        {
            HCS.Set_Line_Weight(width);
            HCS.Set_Edge_Weight(width);
        }

        internal static void SetMarkerSize(double size)
        {
            // The size is always given in pixels and formatted with the invariant culture.
            HCS.Set_Variable_Marker_Size(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} pixels", size));
        }

        internal static long INVALID_KEY = -1;

    }
}
