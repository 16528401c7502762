using Cognex.Tako;
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace Cognex.Tuna.Common
{
    public class Frustum3DGenerator
    {
        /// <summary>
        /// Rotate the input frustum on the Z axis by a random (but fixed scope) number
        /// </summary>
        /// <param name="frustum"></param>
        /// <returns></returns>
        public double RotateFrustumOnZAxis(QuadMesh frustum)
        {
            // The angle is in radians and lies in [0, Pi/4). Each call seeds a new Random, so two
            // calls made close together can return the same angle.
            double zAngle = new Random().NextDouble() * Math.PI / 4; //We want angle between [0, Pi/4]
            // Row-major 4x4 matrix that rotates about Z only; Z and the translation are left
            // unchanged. The caller needs the returned angle to build matching corners with
            // GenerateFrustumCorners.
            float[] mat4 = new float[] { (float)Math.Cos(zAngle), (float)-Math.Sin(zAngle), 0f, 0f,
                                        (float)Math.Sin(zAngle), (float)Math.Cos(zAngle), 0f, 0f,
                                        0f, 0f, 1f, 0f,
                                        0.0f, 0.0f, 0.0f, 1.0f};
            frustum.SetModelMatrix(new Transform(mat4));
            return zAngle;
        }

        /// <summary>
        /// Generate the frustum mesh.
        /// Every row represents a consecutive X profile.
        /// Each row contains the X profile's top corner X and Y coordinates and the intensity.
        /// Every X sample is based on Delta.
        /// Every Y profile is based on the height of the profile and the row height.
        /// Every profile contains numProfiles points.
        /// </summary>        
        /// <param name="numProfiles"></param>
        /// <param name="yScale"></param>
        /// <returns></returns>
        public QuadMesh GenerateFrustumMesh(int numProfiles, double yScale)
        {
            // Rows are appended in order of i, three floats per sample, so the array holds
            // numProfiles * numProfiles * 3 values.
            var surface = new List<float>();
            for (int i = 0; i < numProfiles; i++)
            {
                surface.AddRange(CreateProfile(i, numProfiles, yScale));
            }

            // The mesh is square, with numProfiles samples along each side.
            return new QuadMesh(surface.ToArray(), numProfiles, numProfiles);
        }

        /// <summary>
        /// Create the i-th profile corners in the mesh surface.
        /// The output is a row, will cover for numProfiles
        /// </summary>
        /// <param name="i"></param>
        /// <param name="numProfiles"></param>
        /// <param name="yScale"></param>
        /// <returns></returns>
        private List<float> CreateProfile(int i, int numProfiles, double yScale)
        {
            var profile = new List<float>();
            
            // The top plateau is 20% of the side length. For example, 100 profiles at yScale 0.5
            // give a height of 10.
            var profileHeight = CalculateProfileHeight(numProfiles, yScale);

            for (int j = 0; j < numProfiles; j++)
            {
                //Add the point in the mesh at i,j, Y being the position, X being the height of the profile.  
                profile.Add((float)(j * yScale));
                profile.Add(i * (float)yScale);

                // The slope tests run in this order. When two regions claim the same sample, the
                // first matching branch sets its height.
                if (IsInFirstQuadrant(i, numProfiles, j, numProfiles)) { 
                    // Height ramps linearly from 0 at the edge to 1 at a quarter of the side. For
                    // example, with 100 profiles, i = 10 gives 0.4.
                    profile.Add(i / (numProfiles / 4f));
                } else if (IsInSecondQuadrant(i, numProfiles, j, numProfiles)) { 
                    // Mirror of the low ramp: 1 at three quarters of the side, falling to 0 at the
                    // far edge.
                    profile.Add(1 - (i - 3 * numProfiles / 4f) / (numProfiles / 4f)); 
                } else if (IsInMiddleLeftRectangle(i, numProfiles, j, numProfiles)) { 
                    profile.Add(j / (numProfiles / 4f)); 
                } else if (IsInMiddleRightRectangle(i, numProfiles, j, numProfiles)) { 
                    profile.Add(1 - (j - 3 * numProfiles / 4f) / (numProfiles / 4f)); 
                } else {
                    // Anything not on a slope is the plateau, at full height before scaling.
                    profile.Add(1f);
                }

                //Scale with the corresponding profile height.
                profile[profile.Count - 1] *= profileHeight;
            }

            return profile;
        }

        /// <summary>
        /// Generate the 8 frustum corners.
        /// (2D scan among the Y and X axes and height to the Z axis). 
        /// Put first the 4 top corners, then the 4 base corners.
        /// </summary>
        /// <param name="numProfiles"></param>
        /// <param name="zAngle"></param>
        /// <param name="yScale"></param>
        /// <returns></returns>
        public List<Point3D> GenerateFrustumCorners(int numProfiles, double zAngle, double yScale) 
        {
            // The order is fixed: the four plateau corners first, then the four base corners, each
            // group going around the same way.
            var corners = new List<Point3D>();

            //Calculate profile height.
            var profileHeight = CalculateProfileHeight(numProfiles, yScale);
            
            //Calculate the X and Y corners' values.
            var yWidth = numProfiles * yScale;
            // X uses the same length as Y because the mesh is square.
            var xWidth = numProfiles * yScale;
            // These are quarter-side offsets, not the midpoint. The plateau spans from 1/4 to 3/4
            // of each side.
            var yCenter = yWidth / 4;
            var xCenter = xWidth / 4;

            //First add the center corners.
            corners.Add(RotateXandYangles(yCenter, xCenter, profileHeight, zAngle));
            corners.Add(RotateXandYangles(yCenter * 3, xCenter, profileHeight, zAngle));
            corners.Add(RotateXandYangles(yCenter * 3, xCenter * 3, profileHeight, zAngle));
            corners.Add(RotateXandYangles(yCenter, xCenter * 3, profileHeight, zAngle));

            //Last add the frustum corners.
            corners.Add(RotateXandYangles(0, 0, 0, zAngle));
            corners.Add(RotateXandYangles(yWidth, 0, 0, zAngle));
            corners.Add(RotateXandYangles(yWidth, xWidth, 0, zAngle));
            corners.Add(RotateXandYangles(0, xWidth, 0, zAngle));            

            return corners;
        }
        
        /// <summary>
        /// Rotate X and Y values by zAngle in the Z axis
        /// </summary>
        /// <param name="y"></param>
        /// <param name="x"></param>
        /// <param name="zVal"></param>
        /// <param name="zAngle"></param>
        /// <returns></returns>
        private Point3D RotateXandYangles(double y, double x, double zVal, double zAngle) 
        {
            var newYVal = y * Math.Cos(zAngle) - x * Math.Sin(zAngle);
            var newXVal = y * Math.Sin(zAngle) + x * Math.Cos(zAngle);
            // The result is rotated about the origin with the same sine and cosine layout as the
            // model matrix, so the corners track the rotated mesh.
            return new Point3D(newYVal, newXVal, zVal);
        }

        /// <summary>
        /// Calculate profile height
        /// </summary>
        /// <param name="numProfiles"></param>
        /// <param name="yScale"></param>
        /// <returns></returns>
        private float CalculateProfileHeight(int numProfiles, double yScale) =>   
            (float)(numProfiles * yScale * 0.2);

        /// <summary>
        /// Check if given cordinates are on the slope next to the low X edge of the surface.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="xMax"></param>
        /// <param name="y"></param>
        /// <param name="yMax"></param>
        /// <returns></returns>
        private bool IsInFirstQuadrant(float x, float xMax, float y, float yMax)
        {
            // The quarter and three-quarter bounds are computed in float, so non-divisible
            // numProfiles values still split the square evenly.
            if (x > xMax / 4)
            {
                return false;
            }

            if (y < yMax / 4)
            {
                //Corner shared with the low Y slope.
                return !IsInMiddleLeftRectangle(x, xMax, y, yMax);
            }

            if (y < 3 * yMax / 4)
            {
                // On the middle band, every row up to the first quarter belongs to the low-X
                // slope.
                return x < 3 * xMax / 4;
            }

            //Corner shared with the high Y slope.
            return !IsInMiddleRightRectangle(x, xMax, y, yMax);
        }

        /// <summary>
        /// Check if given cordinates are on the slope next to the high X edge of the surface.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="xMax"></param>
        /// <param name="y"></param>
        /// <param name="yMax"></param>
        /// <returns></returns>
        private bool IsInSecondQuadrant(float x, float xMax, float y, float yMax)
        {          
            if (x < 3 * xMax / 4)
            {
                return false;
            }

            if (y < yMax / 4)
            {
                //Corner shared with the low Y slope.
                return !IsInMiddleLeftRectangle(x, xMax, y, yMax);
            }

            if (y < 3 * yMax / 4)
            {
                // The strict comparison leaves the row exactly at three quarters to the plateau.
                return x > 3 * xMax / 4;
            }

            //Corner shared with the high Y slope.
            return !IsInMiddleRightRectangle(x, xMax, y, yMax);
        }

        /// <summary>
        /// Check if given cordinates are on the slope next to the low Y edge of the surface.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="xMax"></param>
        /// <param name="y"></param>
        /// <param name="yMax"></param>
        /// <returns></returns>
        private bool IsInMiddleLeftRectangle(float x, float xMax, float y, float yMax)
        {
            if (y > yMax / 4)
            {
                return false;
            }

            if (x < xMax / 4)
            {
                //Lower than the low X slope.
                return x > y;
            }

            if (x < 3 * xMax / 4)
            {
                return y < 3 * yMax / 4;
            }

            //Lower than the high X slope.
            return x - 3 * xMax / 4 < xMax / 4 - y;
        }

        /// <summary>
        /// Check if given cordinates are on the slope next to the high Y edge of the surface.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="xMax"></param>
        /// <param name="y"></param>
        /// <param name="yMax"></param>
        /// <returns></returns>
        private bool IsInMiddleRightRectangle(float x, float xMax, float y, float yMax)
        {
            if (y < 3 * yMax / 4)
            {
                return false;
            }

            if (x < xMax / 4)
            {
                //Lower than the low X slope.
                return x > xMax / 4 - (y - 3 * yMax / 4);
            }

            if (x < 3 * xMax / 4)
            {
                return y > 3 * yMax / 4;
            }

            //Lower than the high X slope.
            return x - 3 * xMax / 4 < y - 3 * yMax / 4;
        }
    }    
}
