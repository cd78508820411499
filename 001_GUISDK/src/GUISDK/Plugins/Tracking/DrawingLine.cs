/*
 * Draws an editable two-point line on a panel, with direction arrows placed across its midpoint.
 * Both base shapes are Line objects that always share the same endpoints: clicks while drawing,
 * node drags and point deletions update them together. SetDirection throws away the temporary
 * arrow lines and rebuilds two arrow sets from the current geometry. It runs from the constructor,
 * after a shape change and after a size change. Which arrows are visible, and what text they
 * carry, depends on the people-counting variant, the alert direction and the usedWithPc flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using Gardalor.Analysis.TrackerNS;
using CommonTools.Algorithms.Tracking;
using Localization.Strings.GUI.Tracker;

namespace GUISDK.Plugins.Tracking
{
    public class DrawingLine : DrawingFigure
    {
        /// <summary>
        /// _line1 and _line2 always get identical coordinates; arrows are computed from Shape1,
        /// which is _line1.
        /// </summary>
        private readonly Line _line1;
        private readonly Line _line2;
        /// <summary>
        /// When true, the PC variants also get text titles and tooltips on their arrows; otherwise
        /// only visibility is set.
        /// </summary>
        private readonly bool _usedWithPc;
        private AlertZoneDirection _direction;

        /// <summary>
        /// Index arguments passed to AddTempLine to tell the first arrow set from the second.
        /// </summary>
        const int FirstLineIndex = 1;
        const int SecondLineIndex = 2;

        private PeopleCountingVariant _pcVariant;

        public DrawingLine(Panel render, AlertZoneDirection direction, PeopleCountingVariant pcVariant, bool isBackground, bool usedWithPc = false)
            : base(render, new Line(), new Line(), isBackground)
        {
            _line1 = (Line)Shape1;
            _line2 = (Line)Shape2;
            _direction = direction;
            _pcVariant = pcVariant;
            InitShape(_line1, isBackground, true);
            InitShape(_line2, isBackground, false); 
            
            _line1.HorizontalAlignment = HorizontalAlignment.Left;
            _line2.HorizontalAlignment = HorizontalAlignment.Left;
            _usedWithPc = usedWithPc;
            // At this point both endpoints are still zero, so DrawArr sees a zero-length segment
            // and leaves the arrow lines at their default coordinates until real points arrive.
            SetDirection(direction, _pcVariant);
        }

        protected override Point GetIconsCrd()
        {
            return new Point();
        }

        protected override void OnButtonInsert(int index, Point point)
        {
            // A line never has more than two points, so a third button is rejected.
            if (ButtonsCount >= 3)
                throw new Exception();
            // The index is shifted by one, so -1 sets the start point and any other value sets the
            // end point.
            index++;
            if (index == 0)
            {
                // Вставка первой точке начала рисования - координаты мыши
                _line1.X1 = point.X;
                _line1.Y1 = point.Y;
                _line2.X1 = point.X;
                _line2.Y1 = point.Y;
                return;
            }

            // Вставка второй точки - координаты мыши
            _line1.X2 = point.X;
            _line1.Y2 = point.Y;
            _line2.X2 = point.X;
            _line2.Y2 = point.Y;
        }

        protected override void OnDeletePoint(int index)
        {
            // Deleting the first point moves the start back to the origin.
            if (index == 0)
            {
                _line1.X1 = 0;
                _line1.Y1 = 0;
                _line2.X1 = 0;
                _line2.Y1 = 0;
            }

            // In every case the end collapses onto the start, which leaves a zero-length line that
            // DrawArr will not draw arrows for.
            _line1.X2 = _line1.X1;
            _line1.Y2 = _line1.Y1;
            _line2.X2 = _line2.X1;
            _line2.Y2 = _line2.Y1;
        }

        protected override void OnNodeCrdChanged(int index, double x, double y)
        {
            // Index 0 moves the start of both lines; any other index moves the end.
            if (index == 0)
            {
                _line1.X1 = x;
                _line1.Y1 = y;
                _line2.X1 = x;
                _line2.Y1 = y;
                return;
            }

            _line1.X2 = x;
            _line1.Y2 = y;
            _line2.X2 = x;
            _line2.Y2 = y;
        }

        protected override void OnRectMouseDown(RectWrapper wr, MouseButtonEventArgs e)
        {
            // Handles can be selected only after drawing has finished.
            if (IsShapeReady)
                SelectedButton = wr;
        }

        protected override void OnRenderMouseDown(Point point, MouseButtonEventArgs e)
        {
            // Once the line is complete, render clicks are left for other handlers; while drawing,
            // each click is consumed and adds a point.
            if (IsShapeReady)
                return;
            e.Handled = true;
            if (ButtonsCount < 2)
            {
                // The second click ends drawing, which makes the shape ready and stops further
                // inserts from this handler.
                InsertButton(ButtonsCount - 1, point);
                if (ButtonsCount == 2)
                    StopDraw();
            }
        }

        protected override void OnShapeMouseDown(Point point, MouseButtonEventArgs e)
        {
        }

        protected override void OnShapeChanged()
        {
            // Arrows depend on the line geometry, so they are rebuilt after every shape change.
            base.OnShapeChanged();
            SetDirection(_direction, _pcVariant);
        }

        protected override void OnSizeChanged()
        {
            SetDirection(_direction, _pcVariant);
        }

        private void AddArr(bool dir1, int index, bool isVisible, string title, string ttText)
        {
            // The same arrow is built twice. The two copies differ only in the sixth AddTempLine
            // argument (true for the first copy, false for the second). Only the shaft gets the
            // title; both barbs get the tooltip.
            Line arrHead = new Line {IsHitTestVisible = false};
            Line arrBranch1 = new Line {IsHitTestVisible = false};
            Line arrBranch2 = new Line {IsHitTestVisible = false};

            Line arrHead1 = new Line {IsHitTestVisible = false};
            Line arrBranch11 = new Line {IsHitTestVisible = false};
            Line arrBranch22 = new Line {IsHitTestVisible = false};

            var line1 = (Line) Shape1;
            line1.IsHitTestVisible = false;
            // Example: for a line from (0,0) to (100,0), dir1 true gives a shaft from (50,30) to
            // (50,-30) with 15-pixel barbs at (50,-30). With dir1 false the head is at (50,30)
            // instead.
            DrawArrowHelper.DrawArr(dir1, line1.X1, line1.Y1, line1.X2, line1.Y2, arrHead, arrBranch1, arrBranch2);
            DrawArrowHelper.DrawArr(dir1, line1.X1, line1.Y1, line1.X2, line1.Y2, arrHead1, arrBranch11, arrBranch22);

            AddTempLine(arrHead, false, false, index, isVisible, true, title, ttText);
            AddTempLine(arrBranch1, false, false, index, isVisible, true, null, ttText);
            AddTempLine(arrBranch2, false, false, index, isVisible, true, null, ttText);

            AddTempLine(arrHead1, false, false, index, isVisible, false, title, ttText);
            AddTempLine(arrBranch11, false, false, index, isVisible, false, null, ttText);
            AddTempLine(arrBranch22, false, false, index, isVisible, false, null, ttText);
        }

        public void SetDirection(AlertZoneDirection dir, PeopleCountingVariant pcVariant)
        {
            // Old arrows are removed first, so repeated calls never stack arrow sets.
            DeleteAllTempLines();
            _direction = dir;
            _pcVariant = pcVariant;

            // Defaults: both sets are hidden with empty text. A variant that matches no branch
            // still adds both sets, but invisible.
            bool isVisibleFirstArrow = false;
            string titleFirstArrow = "";
            string ttTextFirstArrow = "";

            bool isVisibleSecondArrow = false;
            string titleSecondArrow = "";
            string ttTextSecondArrow = "";

                /********** Режим PC ***********/
            if ((pcVariant == PeopleCountingVariant.AlonePc) && _usedWithPc)
            {
                // AlonePc with PC: both arrows are shown. OnEnter labels the first Entering and
                // the second Exiting; any other direction swaps these labels.
                isVisibleFirstArrow = true;
                isVisibleSecondArrow = true;
                
                if (dir == AlertZoneDirection.OnEnter)
                {
                    titleFirstArrow = MainWindowPC.Entering;
                    ttTextFirstArrow = MainWindowPC.PeopleDirectionEntering;

                    titleSecondArrow = MainWindowPC.Exiting;
                    ttTextSecondArrow = MainWindowPC.PeopleDirectionExiting;
                }
                else
                {
                    titleFirstArrow = MainWindowPC.Exiting;
                    ttTextFirstArrow = MainWindowPC.PeopleDirectionExiting;

                    titleSecondArrow = MainWindowPC.Entering;
                    ttTextSecondArrow = MainWindowPC.PeopleDirectionEntering;
                }
            }

                /********** Режим по умолчанию ***********/
            else if (pcVariant == PeopleCountingVariant.AlonePc)
            {
                // AlonePc without PC: both arrows are visible, with no text.
                isVisibleFirstArrow = true;
                isVisibleSecondArrow = true;
            }

                /********** Режим EnterPc - в 1 вкладке ***********/
                   
            else if ((pcVariant == PeopleCountingVariant.EnterPc) && _usedWithPc)
            {
                // EnterPc with PC: only one arrow is shown, labelled Entering. OnEnter picks the
                // first; any other direction picks the second.
                if (dir == AlertZoneDirection.OnEnter)
                {
                    isVisibleFirstArrow = true;
                    titleFirstArrow = MainWindowPC.Entering;
                    ttTextFirstArrow = MainWindowPC.PeopleDirectionEntering;
                }
                else
                {
                    isVisibleSecondArrow = true;
                    titleSecondArrow = MainWindowPC.Entering;
                    ttTextSecondArrow = MainWindowPC.PeopleDirectionEntering;
                }
            }

                /********** Режим EnterPc - во 2 вкладке ***********/
            else if (pcVariant == PeopleCountingVariant.EnterPc)
            {
                 // EnterPc without PC: OnEnterInvert shows the second arrow and OnEnter the first.
                 // Other directions show neither.
                 isVisibleFirstArrow = dir == AlertZoneDirection.OnEnter;
                 isVisibleSecondArrow = dir == AlertZoneDirection.OnEnterInvert;
            }

                /********** Режим ExitPc - во 2 вкладке ***********/
            else if ((pcVariant == PeopleCountingVariant.ExitPc) && _usedWithPc)
            {
                // ExitPc with PC: only one arrow is shown, labelled Exiting. OnEnterInvert picks
                // the first; any other direction picks the second.
                if (dir == AlertZoneDirection.OnEnterInvert)
                {
                    isVisibleFirstArrow = true;
                    titleFirstArrow = MainWindowPC.Exiting;
                    ttTextFirstArrow = MainWindowPC.PeopleDirectionExiting;

                }
                else
                {
                    isVisibleSecondArrow = true;
                    titleSecondArrow = MainWindowPC.Exiting;
                    ttTextSecondArrow = MainWindowPC.PeopleDirectionExiting;
                }
            }

                /********** Режим по ExitPc - в 1 вкладке ***********/
            else if (pcVariant == PeopleCountingVariant.ExitPc)
            {
                 // ExitPc without PC: the mapping is the reverse of EnterPc. OnEnterInvert shows
                 // the first arrow and OnEnter the second.
                 isVisibleFirstArrow = dir == AlertZoneDirection.OnEnterInvert;
                 isVisibleSecondArrow = dir == AlertZoneDirection.OnEnter;
            }

            // dir1 true and false put the two heads on opposite sides of the line, so each set
            // marks one crossing direction.
            AddArr(true, FirstLineIndex, isVisibleFirstArrow, titleFirstArrow, ttTextFirstArrow);
            AddArr(false, SecondLineIndex, isVisibleSecondArrow, titleSecondArrow, ttTextSecondArrow);
        }

        protected override void OnUnload()
        {
            // Removes the arrow lines when the figure is unloaded.
            DeleteAllTempLines();
        }

        protected override void TempLineMouseDown(object sender, EventArgs e)
        {
        }
    }
}
