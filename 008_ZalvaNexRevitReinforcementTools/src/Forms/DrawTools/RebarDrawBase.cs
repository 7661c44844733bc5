/*
 * Lays beam items out left to right on a WPF canvas and draws them with position, rotation and
 * offset transforms. DrawBeams turns the configured bars into beam items, then walks them in
 * order. For each item it works out the top-left point from the previous item, the alignment and
 * the shared preview data. GetRenderTransform and GetRotateTransfrom turn that point into a
 * transform group for the item's shape. The _previewData field must be set before DrawBeams runs,
 * because its layout and rotate-90 helpers are read for every item.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZalvaNex.Revit.FramingExtensions4D;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Framing.CustomJoins;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.View;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.ViewModel;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;
using ZalvaNex.Utilities;


namespace ZalvaNex.Revit.ReinforcementTools.Forms.DrawTools
{
    public class RebarDrawBase
    {
        /// <summary>
        /// Every shape and text block is added to this canvas; nothing here clears it, so repeated
        /// draws add to what is already there.
        /// </summary>
        protected Canvas canvas;
        protected CustomJoinPreviewData _previewData;

        public RebarDrawBase(Canvas canvas)
        {
            this.canvas = canvas;
        }

        protected void DrawBeams(List<BarItemInConfigBaseVM> itemsInConfig)
        {
            var itemsGenerator = new BeamsGeneratorRebar();
            var beamItems = new List<BeamItemOnGrid>();

            try
            {
                // If Generate throws, the exception is swallowed and beamItems stays the empty
                // list, so the loop below draws nothing.
                beamItems = itemsGenerator.Generate(itemsInConfig);
            }
            catch (Exception ex)
            {

            }


            // GetRenderTransform subtracts this point from each computed top-left, e.g. a top-left
            // of (50,30) becomes a translation of (40,20).
            var defaultItemsTopLeftPoint = new System.Windows.Point(10, 10);

            var currentItemTopLeft = _previewData.CanvasTopLeft;
            var nextItemTopLeft = _previewData.CanvasTopLeft;
            var prevTopLeftPointForPositionTop = _previewData.CanvasTopLeft;
            var topLeftPointForFirstElementInGroup = _previewData.CanvasTopLeft;

            var yRotatedJoinCalculator = new CustomJoinYRotatedJoinToPreviousDrawCalculator();
            var customJoinDrawInfo = new CustomJoinDrawInfo();
            var itemIndex = 0;

            // Items are placed in list order, since each one starts where the previous one ended;
            // itemIndex lets GetItemsTopLeftPoint look at neighbours in beamItems.
            foreach (var item in beamItems)
            {
                currentItemTopLeft = nextItemTopLeft;

                // The calculator calls come in a fixed order: group start before positioning, the
                // ref Y adjustment before the transform is built, and group end after the shape is
                // on the canvas.
                yRotatedJoinCalculator.OnNewGroupStart(item);

                if (item.AllignType == JoinItemAllignType.Right)
                {
                    // A right-aligned item reuses the top-left of the previous item instead of
                    // following on after it.
                    currentItemTopLeft = prevTopLeftPointForPositionTop;
                }

                else if (item.AllignType == JoinItemAllignType.Left)
                {
                    // A left-aligned item starts again from the canvas origin held in the preview
                    // data.
                    currentItemTopLeft = _previewData.CanvasTopLeft;
                }

                currentItemTopLeft = _previewData.GetItemsTopLeftPoint(item, currentItemTopLeft, beamItems, itemIndex, customJoinDrawInfo);

                yRotatedJoinCalculator.OnYTranslationCalculated(item, ref currentItemTopLeft);

                item.Round.RenderTransform = GetRenderTransform(currentItemTopLeft, defaultItemsTopLeftPoint, item);
                canvas.Children.Add(item.Round);

                yRotatedJoinCalculator.OnNewGroupEnd(item, currentItemTopLeft);

                // calculate next item translation depending on previous one
                if (item.IndexInGroup == item.TotalCountInGroup - 1)
                {
                    // it makes the height of all joint the same, each joint is aligned to the lowest one in a group
                    currentItemTopLeft = new System.Windows.Point(currentItemTopLeft.X, _previewData.CanvasTopLeft.Y);
                }

                // set top left to the next joint
                nextItemTopLeft = new System.Windows.Point(currentItemTopLeft.X + item.GetWidth(), currentItemTopLeft.Y);
                // With a canvas top-left of (0,0) and an item 120 wide placed at (0,0), the next
                // item starts at (120,0) and this point stays (0,0) for a right-aligned follower.
                prevTopLeftPointForPositionTop = currentItemTopLeft;

                // top left for first element
                if (item.IndexInGroup == 0)
                {
                    topLeftPointForFirstElementInGroup = currentItemTopLeft;

                    if (item.AllignType != JoinItemAllignType.Right)
                    {
                        prevTopLeftPointForPositionTop = currentItemTopLeft;
                    }
                }

                if (item.IndexInGroup == item.TotalCountInGroup - 1)
                {
                    // Receives the span of the finished group, from its first item's top-left to
                    // the point after its last item.
                    customJoinDrawInfo.OnGroupDrawEnd(topLeftPointForFirstElementInGroup, nextItemTopLeft, item);
                }

                itemIndex++;
            }
        }

        protected Transform GetRenderTransform(System.Windows.Point currentItemTopLeft, System.Windows.Point defaultItemsTopLeftPoint,
            BeamItemOnGrid item)
        {
            // Order matters: the translation is applied first, then the rotation, then the extra Y
            // offsets.
            var t = new TransformGroup();
            Transform translateTransform = new TranslateTransform(currentItemTopLeft.X - defaultItemsTopLeftPoint.X,
                currentItemTopLeft.Y - defaultItemsTopLeftPoint.Y);
            t.Children.Add(translateTransform);

            var rotateTransform = GetRotateTransfrom(currentItemTopLeft, item);
            t.Children.Add(rotateTransform);

            // we make it only for standard joints not rotated at 90
            if (!item.Rotate90)
            {
                // fix for steel joint
                // because without this fix some steel joint translated to worng position
                
                if (item.RotatedPosition == JoinItemRotatedPositionType.RotatedClockwise
                    || item.RotatedPosition == JoinItemRotatedPositionType.Middle
                    || item.RotatedPosition == JoinItemRotatedPositionType.FacingInnerSide
                    || item.RotatedPosition == JoinItemRotatedPositionType.RotatedClockwiseWithJoiningWall
                    || JoinItemRotatedPositionTypeUtils.IsPositionNearConnectedWall(item.RotatedPosition) &&
                    !JoinItemRotatedPositionTypeUtils.IsInternalOutsideForDrawReasons(item.RotatedPosition)
                    )
                {
                    if (item.RotatedPosition != JoinItemRotatedPositionType.FacingInnerSide
                        && !JoinItemRotatedPositionTypeUtils.IsPositionNearConnectedWall(item.RotatedPosition))
                    {
                        if (item.RotatedPosition == JoinItemRotatedPositionType.Middle)
                        {
                            // Centres the round shape vertically, e.g. item height 100, round
                            // height 60 and top margin 10 give 50 - 30 - 5 = 15.
                            t.Children.Add(new TranslateTransform(0,
                                item.Height / 2 - item.Round.Height / 2 - item.Round.Margin.Top / 2));
                        }
                        else
                        {
                            // Pushes the round shape to the bottom of the item, e.g. 100 - 60 - 10
                            // = 30 with the same sizes.
                            t.Children.Add(new TranslateTransform(0,
                                item.Height - item.Round.Height - item.Round.Margin.Top));
                        }
                        
                    }

                    t.Children.Add(new ScaleTransform(1, 1, currentItemTopLeft.X, currentItemTopLeft.Y));
                }
            }

            return t;
        }

        private Transform GetRotateTransfrom(System.Windows.Point currentItemTopLeft, BeamItemOnGrid item)
        {
            var t = new TransformGroup();

            // The rotation centre is the item's middle, e.g. top-left (40,20), width 80 and height
            // 40 give a centre of (80,40).
            var rotateTransform = new RotateTransform
            {
                CenterX = currentItemTopLeft.X + item.Width / 2,
                CenterY = currentItemTopLeft.Y + item.Height / 2
            };

            if (item.Rotate90)
            {
                if (item.Rotate180)
                {
                    // When both flags are set the shape turns -90 degrees rather than 90 plus 180.
                    rotateTransform.Angle = -90;
                }
                else
                {
                    rotateTransform.Angle = 90;
                }

                t.Children.Add(rotateTransform);
                // The extra translation from the preview data is added after the rotation so it
                // works in the rotated frame.
                t.Children.Add(_previewData.GetRotate90TranslateTransform(item));

                if (JoinItemRotatedPositionTypeUtils.IsPositionNearConnectedWall(item.RotatedPosition)
                    && GLOBAL_STATE.IsSteelTool())
                {
                    // The transform object is already in the group, so negating its angle here
                    // still changes what is drawn, e.g. 90 becomes -90 for the steel tool near a
                    // connected wall.
                    rotateTransform.Angle = -rotateTransform.Angle;
                }
            }
            else
            {
                if (item.Rotate180)
                {
                    // With only Rotate180 set, the transform is added just in this branch; when no
                    // flag is set the group returned is empty.
                    rotateTransform.Angle = 180;
                    t.Children.Add(rotateTransform);
                }
            }

            // This runs for every item not rotated at 90, which was flipped above. When neither
            // rotate flag is set, rotateTransform was never added to the group, so flipping it
            // changes nothing on screen.
            if (!item.Rotate90 && GLOBAL_STATE.IsSteelTool()
                 && JoinItemRotatedPositionTypeUtils.IsPositionNearConnectedWall(item.RotatedPosition))
            {
                FlipRotateTransformsAngle(rotateTransform);
            }

            return t;
        }

        /// <summary>
        /// Flips the angle once, then once more for a T-like join near a connected wall, so in that
        /// case the angle ends where it started, e.g. 90 goes to -90 and back to 90.
        /// </summary>
        private static void FlipRotated90Stud(BeamItemOnGrid item, CustomJoinTypeIdentity identity,
            RotateTransform rotateTransform)
        {
            FlipRotateTransformsAngle(rotateTransform);

            // if joint is near member and joint with type of like T
            if (JoinItemRotatedPositionTypeUtils.IsPositionNearConnectedWall(item.RotatedPosition) && identity.IsLikeT())
            {
                FlipRotateTransformsAngle(rotateTransform);
            }
        }

        public static void FlipRotateTransformsAngle(RotateTransform rotateTransform)
        {
            rotateTransform.Angle = -rotateTransform.Angle;
        }

        private static void FlipStandartStud(RotateTransform rotateTransform, bool isRotateTransformApplied,
           TransformGroup t)
        {
            // Only exact 0 and 180 are swapped, compared with a tolerance; any other angle is left
            // as it is.
            if (DoubleUtilities.IsDoublesEqual(rotateTransform.Angle, 0))
            {
                rotateTransform.Angle = 180;
            }
            else if (DoubleUtilities.IsDoublesEqual(rotateTransform.Angle, 180))
            {
                rotateTransform.Angle = 0;
            }

            // The transform is added to the group only when it is not already there, so it is
            // never added twice.
            if (!isRotateTransformApplied)
            {
                t.Children.Add(rotateTransform);
            }
        }

        protected void AddText(System.Windows.Point point, string text, Color color, int fontSize)
        {
            var tbCursorPosition = new TextBlock();
            tbCursorPosition.Text = text;
            tbCursorPosition.FontSize = fontSize;
            tbCursorPosition.FontWeight = FontWeights.Bold;
            tbCursorPosition.Foreground =
                new SolidColorBrush(color);

            // The text is placed by absolute canvas coordinates through the attached Left and Top
            // properties, not by a render transform like the beam shapes.
            Canvas.SetLeft(tbCursorPosition, point.X);
            Canvas.SetTop(tbCursorPosition, point.Y);
            canvas.Children.Add(tbCursorPosition);
        }
    }
}
