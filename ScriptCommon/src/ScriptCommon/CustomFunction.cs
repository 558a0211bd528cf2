/*
 * Static math helpers for scripts: degree/radian conversion, distance and heading on the X–Z
 * plane, heading normalization and bounded stepwise turning toward a target, plus a comma-split
 * CSV loader into a DataTable. Headings are in degrees with 0 along +Z (+Y for Vector2) and 90
 * along +X, matching GetVectorFromYaw's (sin, 0, cos). The turning helpers build on
 * NormalizeDirection and the CW/CCW differences, which CloseToDirection and MinimumDeltaDirection
 * compare by magnitude to pick the shorter way round.
 */
using System;
using System.Text;
using System.Data;
using Mathematics;
using System.IO;

namespace ScriptCommon
{
    public class CustomFunction
    {
        // rad弧度制 => 角度制
        public static double Deg(double rad)
        {
            return rad / Math.PI * 180;
        }

        // 度数制 => 弧度制
        public static double Rad(double deg)
        {
            return deg / 180 * Math.PI;
        }

        // 计算两点距离
        public static int GetPointDistance2D(Vector3 start, Vector3 end)
        {
            double a = (double)(end.X - start.X);
            double b = (double)(end.Z - start.Z);
            // Y is ignored and the result is truncated, e.g. a difference of (1, *, 1) gives
            // 1.414, returned as 1.
            return (int)Math.Sqrt((a * a + b * b));
        }

        // 计算方位
        public static int GetPointAngle(Vector3 start, Vector3 end)
        {
            double a = (double)(end.X - start.X);
            double b = (double)(end.Z - start.Z);
            // 2.5π minus atan2 turns the math angle into a heading; for +X, atan2 is 0 so the
            // result is 450, wrapped to 90; for +Z the result is 360, which the loops leave
            // unchanged.
            double ret = Deg(System.Math.PI * 2.5 - System.Math.Atan2(b, a));

            while (ret > 360)
                ret -= 360;
            while (ret < 0)
                ret += 360;

            // Adds 0.5 before truncating to round to the nearest degree, so the result can be 360.
            return (int)(ret + 0.5);
        }

        // 根据方位、距离获取新坐标
        public static Vector2 Angel2Point(float angle, float targetDistance)
        {
            // 角度转弧度
            double rad = Rad(angle);

            // 三角函数求出投影
            double tx = System.Math.Sin(rad) * targetDistance;
            // Sin feeds X and Cos feeds Y, e.g. angle 90 and distance 10 give about (10, 0).
            double ty = System.Math.Cos(rad) * targetDistance;

            return new Vector2((float)tx, (float)ty);
        }
        // 计算两点形成方位
        public static float Point2Angle(Vector2 src, Vector2 dest)
        {
            // Same mapping as GetPointAngle but unrounded; the range is 0 to 360 inclusive.
            double result = Deg(System.Math.PI * 2.5 - System.Math.Atan2(dest.Y - src.Y, dest.X - src.X));
            while (result > 360)
                result -= 360;
            while (result < 0)
                result += 360;
            return (float)result;
        }

		public static DataTable readCsvFile(string filepath)
		{
			DataTable dt = new DataTable();
			string path = filepath;
			try
			{
				int count = 0;
				bool start = true;
				using (StreamReader sr = new StreamReader(path, System.Text.Encoding.Default))
				{
					string line;
					while ((line = sr.ReadLine()) != null)
					{
				
						// Fields are split on every comma with no quote handling.
						string[] str = line.Split(',');
						// The first line fixes the column count and names the columns "1", "2",
						// and so on; that line is still added as a data row below.
						if (start)
						{
							start = false;
							count = str.Length;
							int a = 0;
							for (int i = 0; i < str.Length; i++)
							{
								a = i + 1;
								DataColumn dc = new DataColumn(a.ToString());
								dt.Columns.Add(dc);
							}
						}
						DataRow dr = dt.NewRow();
						for (int i = 0; i < count; i++)
						{
							// A later line with fewer fields than the first throws here and the
							// method returns null; extra fields are ignored.
							dr[i] = str[i];
						}
						dt.Rows.Add(dr);
					}
					return dt;
				}
			}
			catch (Exception ex)
			{
                Script.Debug.Output(ex.ToString());
				// Any failure, including a missing file, is printed and turned into a null result.
				return null;
			}
		}

        /// <summary>
        /// The result is in [0, 360), e.g. -30 becomes 330 and 720 becomes 0.
        /// </summary>
        public static float NormalizeDirection(float direction)
        {
            // 规范化为 0° ~ 360° 朝向
            while (direction >= 360f) direction -= 360f;
            while (direction < 0f) direction += 360f;

            return direction;
        }

        // 顺时针转到另一个朝向需要转动多少角度
        public static float SubtractDirectionCW(float src, float dst)
        {
            src = NormalizeDirection(src);
            dst = NormalizeDirection(dst);
            float diff = dst - src;
            if (diff < 0)
                diff += 360f;
            // Clockwise difference lies in [0, 360), e.g. 350 to 10 gives 20.
            return diff;
        }

        // 逆时针转到另一个朝向需要转动多少角度
        public static float SubtractDirectionCCW(float src, float dst)
        {
            src = NormalizeDirection(src);
            dst = NormalizeDirection(dst);
            float diff = dst - src;
            if (diff > 0)
                diff -= 360f;
            // Counter-clockwise difference lies in (-360, 0], e.g. 10 to 350 gives -20.
            return diff;
        }
        // 从src朝向逆时针转向dst，每移动一个单位不大于step
        public static float CloseToDirectionCCW(float src, float dst, float step)
        {
            float next = dst;
            float diff = SubtractDirectionCCW(src, dst);
            // Steps by step only while the remaining turn exceeds it; otherwise snaps to dst, so
            // it never overshoots.
            if (Math.Abs(diff) > 1e-06 && diff < -step)
                next = src - step;
            return NormalizeDirection(next);
        }

        // 从src朝向顺时针转向dst，每移动一个单位不大于step
        public static float CloseToDirectionCW(float src, float dst, float step)
        {
            float next = dst;
            float diff = SubtractDirectionCW(src, dst);
            if (Math.Abs(diff) > 1e-06 && diff > step)
                next = src + step;
            return NormalizeDirection(next);
        }

        public static float CloseToDirection(float src, float dst, float step)
        {
            if (Math.Abs(dst - src) < 1e-06)
                return dst;
            // Turns the shorter way; e.g. src 10, dst 350, step 5: CCW is -20 and CW is 340, so
            // CCW is taken and the result is 5.
            if (Math.Abs(SubtractDirectionCCW(src, dst)) < Math.Abs(SubtractDirectionCW(src, dst)))
                return CloseToDirectionCCW(src, dst, step);
            else
                return CloseToDirectionCW(src, dst, step);
        }

        public static float MinimumDeltaDirection(float src, float dst)
        {
            float diff1 = SubtractDirectionCW(src, dst); 
            float diff2 = SubtractDirectionCCW(src, dst);
            // Returns the signed difference of smaller magnitude; on a tie, such as 0 to 180, the
            // CCW value -180 is returned.
            if (Math.Abs(diff1) < Math.Abs(diff2))
                return diff1;
            return diff2;
        }
        // 已知向量形成的方向，计算朝向
        public static float GetYawFromVector(Vector3 vec)
        {
            return NormalizeDirection((float)Deg(Math.PI / 2f - Math.Atan2(vec.Z, vec.X)));
        }
        // 已知两坐标形成向量的方向，计算朝向
        public static float GetYawFromVector(Vector3 src, Vector3 dst)
        {
            return NormalizeDirection((float)Deg(Math.PI / 2f - Math.Atan2(dst.Z - src.Z, dst.X - src.X)));
        }

        // 已知朝向，构造平行朝向的向量
        public static Vector3 GetVectorFromYaw(float yaw)
        {
            double radian = Rad(yaw);
            return new Vector3((float)Math.Sin(radian), 0 ,(float)Math.Cos(radian));
        }

        public static Vector3 GetTranslationDisplacement(float fObjDirection, Vector3 f3ExpectDir, float fDistance)
        {
            // 预测方向以朝向为基础计算
            float x = f3ExpectDir.X;
            float z = f3ExpectDir.Z;

            // Rotates the X and Z of f3ExpectDir by -fObjDirection degrees and drops Y; e.g.
            // direction 0, expect (3, 0, 4), distance 10 gives (6, 0, 8).
            float rx = x * (float)System.Math.Cos(Rad(-fObjDirection)) + z * (float)System.Math.Sin(Rad(-fObjDirection));
            float rz = -x * (float)System.Math.Sin(Rad(-fObjDirection)) + z * (float)System.Math.Cos(Rad(-fObjDirection));
            
            Vector3 f3FinalDir = new Vector3(rx, 0, rz);
            f3FinalDir.Normalize();
            return f3FinalDir * fDistance;
        }

    }
}
