using BridaVex.setup;

namespace BridaVex.Extensions
{
    public static class IconShapeExtensions
    {
        /// <summary>
        /// Gives the spoken name of a shape, written in lower case with words split by spaces.
        /// </summary>
        public static string ToValue(this IconShape shape)
        {
            switch (shape)
            {
                case IconShape.ArrowDown:       return "arrow down";
                case IconShape.ArrowLeft:       return "arrow left";
                case IconShape.ArrowRight:      return "arrow right";
                case IconShape.ArrowUp:         return "arrow up";
                case IconShape.Check:           return "check";
                case IconShape.Circle:          return "circle";
                case IconShape.Diamond:         return "diamond";
                case IconShape.Exclamation:     return "exclamation";
                case IconShape.Info:            return "info";
                case IconShape.Minus:           return "minus";
                case IconShape.OpenCircle:      return "open circle";
                case IconShape.OpenDiamond:     return "open diamond";
                case IconShape.OpenSquare:      return "open square";
                // Open triangle variants come before OpenTriangle, and TriangleDown, TriangleLeft
                // and TriangleRight come before Triangle; since each case matches exactly, this
                // order has no effect.
                case IconShape.OpenTriangleDown:return "open triangle down";
                case IconShape.OpenTriangleLeft:return "open triangle left";
                case IconShape.OpenTriangleRight:return "open triangle right";
                case IconShape.OpenTriangle:    return "open triangle";
                case IconShape.Plus:            return "plus";
                case IconShape.Question:        return "question";
                case IconShape.Square:          return "square";
                case IconShape.Star:            return "star";
                case IconShape.TriangleDown:    return "triangle down";
                case IconShape.TriangleLeft:    return "triangle left";
                case IconShape.TriangleRight:   return "triangle right";
                case IconShape.Triangle:        return "triangle";
                case IconShape.Warning:         return "warning";
                case IconShape.X:               return "x";
                // Any value not listed falls back to the same text as Square.
                default:                        return "square";
            }
        }
    }
}
