/*
 * Declares string keys for anchor properties and for scene anchor transform properties, plus the
 * cap on how many anchors one scene query may return.
 */
using Script;
using Mathematics;


namespace GameObject
{
    namespace Anchor
    {

        public class AnchorPropertyName
        {
            public const string BoneName = "_bonename";
            public const string AnchorType = "_anchortype";
        };

        public class SceneAnchorDef
        {
            public const string Position = "position";
            public const string Rotation = "rotation";
            public const string Scale = "scale";

            /// <summary>
            /// Passed as the result limit to scene anchor queries, as in TestAnchorPoint.
            /// </summary>
            public const int QUERY_MAX_ANCHOR = 1000;
        };

    };
};
