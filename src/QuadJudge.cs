using UnityEngine;

namespace MelraTro
{
    /*
    * 坐标系说明：
    * x -> 向左
    * y -> 向上
    * z -> 摄像机拍摄方向
    *
    *
    *                    Y
    *                    |
    *                    |
    *                    |
    *       QUAD2        |   QUAD1
    *     -x & y         +  x & y
    *                    |
    *  -z_________________________________ z
    *                    |
    *     -x & -y        | x & -y
    *       QUAD3        |   QUAD4
    *                    | z
    *   
    *   
    *   
    *              Y
    *              ^
    *             / 
    *            /
    *           /      QUAD5
    *         -x & y     y >0  & X
    *          <-^           / 
    *              \        /
    *       QUAD6   \      /
    *               \    /
    *      -x & -y   \  /X x & -y 
    *     --------O-^------.----> z
    *               \   
    *      QUAD7     \   QUAD8
    */

    /// <summary>
    /// Method Set
    /// </summary>
    public class QuadJudge
    {
        /// <summary>
        /// Quadrant TypeDef
        /// </summary>
        public enum Quadrant_TypeDef { QUAD0_NONE = 0, QUAD1, QUAD2, QUAD3, QUAD4, QUAD5, QUAD6, QUAD7, QUAD8, QUAD_CNT };
        /// <summary>
        /// Closed range [0, 1], so an exact 0 passes both this and inNegative. The earlier branch
        /// in getQuadFromQuat then wins.
        /// </summary>
        private bool inPositive(float x)
        {
            if (x >= 0 && x <= 1)
                return true;
            return false;
        }

        private bool inNegative(float x)
        {
            if (x >= -1 && x <= 0)
                return true;
            return false;
        }

        /// <summary>
        /// Constructor Without Parameter
        /// </summary>
        public QuadJudge()
        { }

        /// <summary>
        /// Get Quad
        /// </summary>
        /// <param name=”q_w”></param>
        /// <param name=”q_x”></param>
        /// <param name=”q_y”></param>
        /// <param name=”q_z”></param>
        /// <return>Quad</return>
        public Quadrant_TypeDef getQuadFromQuat(float q_w, float q_x, float q_y, float q_z)
        {
            // QUAD_CNT is returned when no branch matches, for example when a component falls
            // outside [-1, 1] because the quaternion is not unit length.
            Quadrant_TypeDef thisQuad = Quadrant_TypeDef.QUAD_CNT;
            // The result is where the unit x axis lands after the rotation.
            Vector3 v3T_Trans = PointRotWithQuat(q_w, q_x, q_y, q_z);
            float v3T_Trans_x = v3T_Trans[0];
            float v3T_Trans_y = v3T_Trans[1];
            float v3T_Trans_z = v3T_Trans[2];

            // QUAD1 to QUAD4 need z >= 0, and QUAD5 to QUAD8 need z <= 0. Example: the identity
            // (1, 0, 0, 0) gives (1, 0, 0); y and z are 0, so QUAD1 is chosen before QUAD4 or
            // QUAD5.
            if (inPositive(v3T_Trans_x) && inPositive(v3T_Trans_y) && inPositive(v3T_Trans_z))
                thisQuad = Quadrant_TypeDef.QUAD1;
            else if (inNegative(v3T_Trans_x) && inPositive(v3T_Trans_y) && inPositive(v3T_Trans_z))
                thisQuad = Quadrant_TypeDef.QUAD2;
            else if (inNegative(v3T_Trans_x) && inNegative(v3T_Trans_y) && inPositive(v3T_Trans_z))
                thisQuad = Quadrant_TypeDef.QUAD3;
            else if (inPositive(v3T_Trans_x) && inNegative(v3T_Trans_y) && inPositive(v3T_Trans_z))
                thisQuad = Quadrant_TypeDef.QUAD4;
            else if (inPositive(v3T_Trans_x) && inPositive(v3T_Trans_y) && inNegative(v3T_Trans_z))
                thisQuad = Quadrant_TypeDef.QUAD5;
            else if (inNegative(v3T_Trans_x) && inPositive(v3T_Trans_y) && inNegative(v3T_Trans_z))
                thisQuad = Quadrant_TypeDef.QUAD6;
            else if (inNegative(v3T_Trans_x) && inNegative(v3T_Trans_y) && inNegative(v3T_Trans_z))
                thisQuad = Quadrant_TypeDef.QUAD7;
            else if (inPositive(v3T_Trans_x) && inNegative(v3T_Trans_y) && inNegative(v3T_Trans_z))
                thisQuad = Quadrant_TypeDef.QUAD8;

            return thisQuad;
        }

        /// <summary>
        /// P‘=RP+T
        /// </summary>
        /// <param name=”q_w”></param>
        /// <param name=”q_x”></param>
        /// <param name=”q_y”></param>
        /// <param name=”q_z”></param>
        /// <return>transformed 3d point</return>
        private Vector3 PointRotWithQuat(float q_w, float q_x, float q_y, float q_z)
        {
            float[] point_3d = new float[3];//actually this one is needless
            point_3d[0] = 0;
            point_3d[1] = 0;
            point_3d[2] = 0;
            float[] pos_3d = new float[3];
            pos_3d[0] = 1;// bone length & direction:  L = 1, on x
            pos_3d[1] = 0;
            pos_3d[2] = 0;
            float[] newpos_3d = new float[3];
            float[] quat = { q_w, q_x, q_y, q_z };

            //  rotation matrix
            float[,] rot_matrix = new float[3, 3];
            // Rotation matrix of the quaternion with quat[0] = w, valid only for unit quaternions.
            // Example: 90 degrees about z, (0.7071, 0, 0, 0.7071), gives first column (0, 1, 0),
            // which is QUAD1.
            rot_matrix[0, 0] = 1 - 2 * quat[2] * quat[2] - 2 * quat[3] * quat[3];
            rot_matrix[1, 0] = 2 * quat[1] * quat[2] + 2 * quat[0] * quat[3];
            rot_matrix[2, 0] = 2 * quat[1] * quat[3] - 2 * quat[0] * quat[2];
            rot_matrix[0, 1] = 2 * quat[1] * quat[2] - 2 * quat[0] * quat[3];
            rot_matrix[1, 1] = 1 - 2 * quat[1] * quat[1] - 2 * quat[3] * quat[3];
            rot_matrix[2, 1] = 2 * quat[2] * quat[3] + 2 * quat[0] * quat[1];
            rot_matrix[0, 2] = 2 * quat[1] * quat[3] + 2 * quat[0] * quat[2];
            rot_matrix[1, 2] = 2 * quat[2] * quat[3] - 2 * quat[0] * quat[1];
            rot_matrix[2, 2] = 1 - 2 * quat[1] * quat[1] - 2 * quat[2] * quat[2];

            //rotation transformation
            for (int i = 0; i < 3; i++)
            {
                newpos_3d[i] = 0;
                for (int j = 0; j < 3; j++)
                {
                    // With pos_3d = (1, 0, 0) only j = 0 contributes, so newpos_3d is column 0 of
                    // the matrix.
                    newpos_3d[i] += rot_matrix[i, j] * pos_3d[j];

                }
                newpos_3d[i] += point_3d[i]; // this value is  T, we let it equal to zero

            }
            return new Vector3(newpos_3d[0], newpos_3d[1], newpos_3d[2]);

        }

    }
}
