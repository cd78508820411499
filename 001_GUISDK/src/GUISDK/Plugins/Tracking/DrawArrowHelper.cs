using System;
using System.Windows;
using System.Windows.Shapes;

namespace GUISDK.Plugins.Tracking
{
    public class DrawArrowHelper
    {
        /// <summary>
        /// Half-angle between each arrow barb and the shaft, 22.5 degrees, so the two barbs open 45
        /// degrees apart.
        /// </summary>
        private const double BarbAngle = Math.PI / 8;   // = 22.5 градуса (в радианах)
        private const int ArrowLength = 30;   // длина "ушек" стрелки (в пикселях)

        /// <summary>
        /// Returns the angle of vector (w, h) in radians in [0, 2π), and its length through the out parameter.
        /// For example, (0, -1) gives 3π/2 with length 1.
        /// </summary>
        private static double GetGrad(double w, double h, out double length)
        {
            length = Math.Sqrt(w * w + h * h);  // длина радиус-вектора где отрисуется ушко

            // A zero vector has no direction, so angle 0 is returned and callers check the length
            // themselves.
            if (length < double.Epsilon)
                return 0;

            var a = w / length;    // косинус угла

            // Acos alone covers only [0, π], so a negative h is mirrored into the lower half-turn.
            if (h >= 0)
                return Math.Acos(a);
            return 2 * Math.PI - Math.Acos(a);
        }

        /// <summary>
        /// Computes two barbs at the tip (x2, y2), each pointing back toward (x1, y1) and rotated
        /// ±22.5 degrees off the shaft. The points are left unchanged when the two ends coincide.
        /// </summary>
        private static void GetArrowCrdInternal(double x1, double x2, double y1, double y2, ref Point branch1P1, ref Point branch1P2, ref Point branch2P1, ref Point branch2P2)
        {
            // Берем произвольный радиус-вектор из arrow head точки (текущей\нажатой) 

            double w = x1 - x2;
            double h = y1 - y2;

            double distance;
            var gradAngle = GetGrad(w, h, out distance); // угол радиус-вектора

            if (distance < double.Epsilon)
                return;

            // Each barb is half the shaft-to-tip distance. With ArrowLength 30 that is 15 pixels.
            distance /= 2;  // делим длину радиуса, для лучшего визуального эфекта

            var grad = gradAngle - BarbAngle; // строим точку на расстоянии от введеного радиуса
            // This barb is rounded to whole pixels, but the second barb is not.
            double xx = (int)Math.Round(x2 + (distance * Math.Cos(grad)));
            double yy = (int)Math.Round(y2 + (distance * Math.Sin(grad)));

            branch1P1.X = x2;
            branch1P1.Y = y2;
            branch1P2.X = xx;
            branch1P2.Y = yy;

            grad = gradAngle + BarbAngle;  // строим точку на расстоянии от введеного радиуса
            xx = x2 + (distance * Math.Cos(grad));
            yy = y2 + (distance * Math.Sin(grad));

            branch2P1.X = x2;
            branch2P1.Y = y2;
            branch2P2.X = xx;
            branch2P2.Y = yy;
        }

        /// <summary>
        /// Builds a perpendicular arrow of half-length ArrowLength centred on the midpoint of the
        /// drawn segment. dir1 chooses which side of the segment the head points to, so the two
        /// arrows for dir1 true and false point in opposite directions.
        /// </summary>
        public static void GetArrowCrd(bool dir1, double xCurr, double yCurr, double xDown, double yDown, ref Point main1, ref Point main2, ref Point branch1P1, ref Point branch1P2, ref Point branch2P1, ref Point branch2P2)
        {
            // Arrow head точка - исходная точка - через эту точку пройдет линия стрелки (головная линия) 

            // Основная линия по двум точкам (Arrow tail и Arrow Head)
            // Стрелка на основной линии нарисуется сначала с первой и второй точек, а затем для второй и первой
            // dir1==true - основная линия и 2 ответвления (магистраль) стрелки рисуется от штриха А к штриху B,а затем от B к A
            // dir1==false - обратный случай

            // Arrow tail ТОЧКА - точка конца линии со стрелкой (post точка)
            var arrowHeadPoint = new Point(0, 0);

            // This is the squared length. The square root is taken only after the zero check.
            double distance = (xCurr - xDown) * (xCurr - xDown) + (yCurr - yDown) * (yCurr - yDown);

            if (Math.Abs(distance) < double.Epsilon)
                return;

            // Вычисляем радиус-вектор линии и делим его пополам (получаем точку, от которой идет длинна перпендикуляра)
            distance = Math.Sqrt(distance);
            var x0 = (xCurr + xDown) / 2;
            var y0 = (yCurr + yDown) / 2;

            // Нормализуем вектор
            var dx = -(yCurr - yDown) / distance;
            var dy = (xCurr - xDown) / distance;

            // Основная ветвь стрелки (ArrowLength - длина "ушек" - растояниие от магистральной до основной линии)
            var distX = ArrowLength * dx;
            var distY = ArrowLength * dy;

            // Задаем основную линию стрелки - начиная с вышечерченной точки
            if (dir1)
            {
                main1.X = x0 - distX;
                main1.Y = y0 - distY;

                main2.X = x0 + distX;
                main2.Y = y0 + distY;
                arrowHeadPoint.X = x0 + distX;
                arrowHeadPoint.Y = y0 + distY;
            }
            else
            {
                main1.X = x0 + distX;
                main1.Y = y0 + distY;

                main2.X = x0 - distX;
                main2.Y = y0 - distY;
                arrowHeadPoint.X = x0 - distX;
                arrowHeadPoint.Y = y0 - distY;
            }

            // По вычисленной arrow head точки - вычисляем ушки стрелки (для основной части)
            GetArrowCrdInternal(x0, arrowHeadPoint.X, y0, arrowHeadPoint.Y, ref branch1P1, ref branch1P2, ref branch2P1, ref branch2P2);
        }

        /// <summary>
        /// Copies the computed arrow coordinates into three WPF lines. The lines keep their
        /// previous values when the segment has zero length.
        /// </summary>
        public static void DrawArr(bool dir1, double xCurr, double yCurr, double xDown, double yDown, Line main, Line branch1, Line branch2)
        {
            Point main1 = new Point(), main2 = new Point(), branch1P1 = new Point(), branch1P2 = new Point(), branch2P1 = new Point(), branch2P2 = new Point();
            GetArrowCrd(dir1, xCurr, yCurr, xDown, yDown, ref main1, ref main2, ref branch1P1, ref branch1P2, ref branch2P1, ref branch2P2);

            // All-zero endpoints mean GetArrowCrd returned early on a degenerate segment, so
            // nothing is drawn.
            if (Math.Abs(main1.X) < double.Epsilon && Math.Abs(main1.Y) < double.Epsilon && Math.Abs(main2.X) < double.Epsilon && Math.Abs(main2.Y) < double.Epsilon)
                return;

            // Основная линия маркера со стрелкой
            main.X1 = main1.X;
            main.Y1 = main1.Y;
            main.X2 = main2.X;
            main.Y2 = main2.Y;

            // 2 линии, от которых идет направление на стрелке
            branch1.X1 = branch1P1.X;
            branch1.Y1 = branch1P1.Y;
            branch1.X2 = branch1P2.X;
            branch1.Y2 = branch1P2.Y;
            branch2.X1 = branch2P1.X;
            branch2.Y1 = branch2P1.Y;
            branch2.X2 = branch2P2.X;
            branch2.Y2 = branch2P2.Y;
        }
    }
}
