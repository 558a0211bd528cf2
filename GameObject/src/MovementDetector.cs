/*
 * Decides whether an obstacle in front of a point can be climbed by stacking horizontal ray casts
 * through GameWorld.Instance.RayCastSingle, and turns the climb into a ClimbInfo. DetectClimbable
 * first looks for a near-ground hit, then climbs in fixed steps while each ray still hits close to
 * the last one. If the climb stops below the height limit, DetectAccurateY refines the top edge by
 * bisection. DetectAccurateY reads ignoreUnevenSize as left on the shared singleton by the latest
 * DetectClimbable call, so it depends on that call coming first. Flattened normals from
 * RemoveNormalComponent feed both the climb result and the outline segments.
 */
using ScriptCommon;
using System;
using System.Collections.Generic;
using Script;
using Mathematics;

namespace GameObject
{
    public class MovementDetector
    {
        /// <summary>
        /// 探测的高度差
        /// </summary>
        private const float DetectStepHeight = 50f;
        /// <summary>
        /// 忽略的冗余探查长度
        /// </summary>
        private const float DetectTolerateLength = 30f;
        /// <summary>
        /// 二分法检测迭代次数，越大精度越高
        /// </summary>
        private const uint DetectPrecisionIterateCount = 3;
        /// <summary>
        /// 最大轮廓线段数量
        /// </summary>
        private const uint MaxOutlineSegmentCount = 3;

        /// <summary>
        /// 平面朝向与射线朝向的最大覆盖余弦值
        /// </summary>
        private float angleCosMin = 0f;
        /// <summary>
        /// 平面朝向与射线朝向的最小覆盖余弦值
        /// </summary>
        private float angleCosMax = 0f;
        /// <summary>
        /// 检测长度里忽略的最大不平整长度
        /// </summary>
        private float ignoreUnevenSize = 20f;
        /// <summary>
        /// 最小遮挡角度
        /// </summary>
        private float minAngle = 60f;
        /// <summary>
        /// 最大遮挡角度
        /// </summary>
        private float maxAngle = 95f;
        /// <summary>
        /// One shared instance, so the ignoreUnevenSize field written by each DetectClimbable call
        /// is seen by every later caller.
        /// </summary>
        public static readonly MovementDetector Instance = new MovementDetector();
        private MovementDetector()
        {
            // Degree fields become cosines once here, e.g. 60 gives 0.5 and 95 gives about -0.087.
            angleCosMin = (float)Math.Cos(Convert.ToDouble(minAngle) * Math.PI / 180.0);
            angleCosMax = (float)Math.Cos(Convert.ToDouble(maxAngle) * Math.PI / 180.0);
        }

        /// <summary>
        /// 检测是否为可攀爬障碍物
        /// </summary>
        public bool DetectClimbable(Vector3 origin, Vector3 direction,
            float detectLength, float maxHeight, out ClimbInfo climbInfo)
        {
            climbInfo = null;
            RayCastHit bottomHit = null; ;
            RayCastHit nowHit = null;
            float nowDetectHeight = DetectStepHeight;
            float maxHeightDif = 20f;
            Vector3 detectOrigin = origin;
            // The Y component is dropped so every probe ray is horizontal and of unit length.
            Vector3 detectDirection = RemoveNormalComponent(direction, false, true);
            // 检测最一层是否存在障碍物
            detectOrigin.Y += maxHeightDif;
            bottomHit = GameWorld.Instance.RayCastSingle(detectOrigin, detectDirection, detectLength);
            // 没有命中,往上移动
            if (bottomHit == null)
            {
                // The second try raises both the probe origin and the step counter, so the loop
                // starts one step higher (100 instead of 50).
                nowDetectHeight += DetectStepHeight;
                detectOrigin.Y += DetectStepHeight;
                bottomHit = GameWorld.Instance.RayCastSingle(detectOrigin, detectDirection, detectLength);
                if (bottomHit == null)
                {
                    return false;
                }
            }
            // 记录命中结果
            Vector3 resultNormal = bottomHit.normal;
            float resultDistance = bottomHit.distance;
            // 最后一次命中结果.（与当前检测值相比不能超出不平整长度）
            RayCastHit lastHit = bottomHit;
            // 检测最大检测高度
            ignoreUnevenSize = detectLength / 6;
            // Runs one step past maxHeight. With maxHeight 200 the probe heights are 50, 100, 150,
            // 200 and 250 above origin.
            while (nowDetectHeight <= maxHeight + DetectStepHeight)
            {
                detectOrigin.Y = origin.Y + nowDetectHeight;
                // Each layer may reach only a little past the previous hit, so a surface that
                // falls back further counts as the top.
                detectLength = lastHit.distance + ignoreUnevenSize;
                nowHit = GameWorld.Instance.RayCastSingle(detectOrigin, detectDirection, detectLength);
                if (nowHit != null)
                {
                    lastHit = nowHit;
                    if (nowHit.distance < resultDistance)
                    {
                        resultDistance = nowHit.distance;
                    }
                    resultNormal += nowHit.normal;
                    // The normal is a running average that is renormalized after every hit, so
                    // later layers weigh more than earlier ones.
                    resultNormal.Normalize();
                }
                else
                {
                    break;
                }
                nowDetectHeight += DetectStepHeight;
            }

            // 到达最上层
            climbInfo = new ClimbInfo()
            {
                startPoint = bottomHit.position,
                climbable = true,
                distance = resultDistance,
            };
            // This is true when the walls reached the limit, either by running out of steps or by
            // missing only at or above maxHeight. If the first miss is lower, the top is bisected.
            if (nowDetectHeight >= maxHeight)
            {
                climbInfo.endPoint = lastHit.position;
                climbInfo.normal = resultNormal;
            }
            else
            {
                RayCastHit accurateHit = null;
                float accurateY = 0;
                DetectAccurateY(origin, detectDirection, lastHit, out accurateHit, out accurateY);
                if (accurateHit != null)
                {
                    climbInfo.endPoint = accurateHit.position;
                    // Keeps the refined hit's XZ and takes the bisected top height.
                    climbInfo.endPoint = new Vector3(accurateHit.position.X, accurateY, accurateHit.position.Z);
                    climbInfo.normal = resultNormal + lastHit.normal;
                    climbInfo.normal.Normalize();
                }
                else
                {
                    climbInfo.endPoint = bottomHit.position;
                    // If no bisection ray hit, the XZ comes from the first hit instead, while the
                    // height is still the bisected one.
                    climbInfo.endPoint = new Vector3(bottomHit.position.X, accurateY, bottomHit.position.Z);
                    climbInfo.normal = resultNormal;
                }
            }
            climbInfo.normal = RemoveNormalComponent(climbInfo.normal, false, true);
            // This uses the averaged resultNormal and not the flattened climbInfo.normal. A wall
            // facing the ray straight on gives acos(1).
            climbInfo.hitAngle = (float)CustomFunction.Deg(Math.Acos(Convert.ToDouble(resultNormal * (new Vector3(0, 0, 0) - detectDirection))));
            // The height is measured from the original origin and not from the raised probe
            // origin.
            climbInfo.height = climbInfo.endPoint.Y - origin.Y;
            return true;
        }

        /// <summary>
        /// 获取xz上比上一次的命中点更加精确的高度 
        /// </summary>
        protected RayCastHit DetectAccurateHeight(Vector3 dir, Vector3 lastIntersect, float y)
        {
            // Starts at the last hit's XZ at the given height and moves 5 units further along dir.
            // It then casts straight down 75 units and returns that hit.
            Vector3 targetPos;
            targetPos = new Vector3();
            targetPos.X = lastIntersect.X;
            targetPos.Y = y;
            targetPos.Z = lastIntersect.Z;
            targetPos += (dir * 5f);
            return GameWorld.Instance.RayCastSingle(targetPos, new Vector3(0, -1, 0), 75f);
        }

        /// <summary>
        /// 获取较精确的碰撞点，轮廓生成更加准确
        /// </summary>
        protected bool DetectAccurateY(Vector3 origin, Vector3 dir,
            RayCastHit lastHit, out RayCastHit hit, out float accurateY)
        {
            hit = null;
            accurateY = 0;
            // 额外检测长度
            float extraDetectLength = lastHit.distance + ignoreUnevenSize;
            float lastHitHeight = lastHit.position.Y;
            // The search interval is the band between the last hitting layer and the next step, 50
            // units.
            float nextHitHeight = lastHit.position.Y + DetectStepHeight;
            Vector3 nextHitPos = new Vector3();
            // Three halvings narrow the 50-unit band to 6.25. Example from 100..150: 125 hits (low
            // becomes 125), 137.5 misses (high becomes 137.5), 131.25 hits, so accurateY ends at
            // 137.5.
            for (uint i = 0; i < DetectPrecisionIterateCount; i++)
            {
                // xz不变
                nextHitPos.X = origin.X;
                // 取上下两个高度的中点进行检测
                nextHitPos.Y = (lastHitHeight + nextHitHeight) * 0.5f;
                // The ray always starts at the caller's XZ, not at the hit point.
                nextHitPos.Z = origin.Z;

                RayCastHit resultHit = GameWorld.Instance.RayCastSingle(nextHitPos, dir, extraDetectLength);
                // 上一层命中
                if (resultHit != null)
                {
                    hit = resultHit;
                    lastHitHeight = nextHitPos.Y;
                    // In both branches accurateY ends equal to the current upper bound, the lowest
                    // height known to miss.
                    accurateY = nextHitHeight;
                    extraDetectLength = resultHit.distance + ignoreUnevenSize;
                }
                // 没有命中，除去上一层再进行检测,缩小范围
                else
                {
                    nextHitHeight = nextHitPos.Y;
                    accurateY = nextHitPos.Y;
                }
            }
            // Always returns true. A caller detects total failure by hit remaining null.
            return true;
        }

        /// <summary>
        /// 命中数据转换为轮廓图素
        /// </summary>
        protected bool HitResultToOutlineSegment(Vector3 origin, Vector3 dir,
            List<RayCastHit> hitSamples, List<ObstacleOutlineSegment> outlineSegments)
        {
            // 只有一个命中点没有生成轮廓的价值
            if (hitSamples.Count < 2)
            {
                return false;
            }

            // Each consecutive pair of samples becomes one segment, so n samples append n-1
            // segments to the list without clearing it.
            for (int i = 1; i < hitSamples.Count; i++)
            {
                ObstacleOutlineSegment outlineSeg;
                outlineSeg = new ObstacleOutlineSegment();
                // 获取命中点
                RayCastHit lastHit = hitSamples[i - 1];
                RayCastHit nowHit = hitSamples[i];
                // 获取命中点数据
                outlineSeg.point1 = lastHit.position;
                outlineSeg.distance1 = lastHit.distance;
                Vector3 point1Normal = RemoveNormalComponent(lastHit.normal, false, true);
                // 获取命中点数据
                outlineSeg.point2 = nowHit.position;
                outlineSeg.distance2 = nowHit.distance;
                Vector3 point2Normal = RemoveNormalComponent(nowHit.normal, false, true);
                // 生成一个垂直于两个点之间的朝向
                outlineSeg.normal = point1Normal + point2Normal;
                outlineSeg.normal.Normalize();
                Vector3 verticalDir = outlineSeg.point2 - outlineSeg.point1;
                verticalDir.Normalize();
                // This is the cosine between world up and the direction from point1 to point2: 1
                // for a segment rising straight up, 0 for a level one.
                outlineSeg.cosSegmentAngle = Vector3.Dot(new Vector3(0,1,0), verticalDir);
                outlineSegments.Add(outlineSeg);
            }
            return true;
        }

        /// <summary>
        /// 去除x，y，z轴方向朝向
        /// </summary>
        protected Vector3 RemoveNormalComponent(Vector3 normal, bool x = false, bool y = false, bool z = false)
        {
            Vector3 rem = new Vector3(0f, 0f, 0f);
            rem.X = x ? 0f : normal.X;
            rem.Y = y ? 0f : normal.Y;
            rem.Z = z ? 0f : normal.Z;
            // Y is cleared whatever the y flag says, so the result is always a horizontal unit
            // vector.
            rem.Y = 0f;
            rem.Normalize();
            return rem;
        }
    }
}
