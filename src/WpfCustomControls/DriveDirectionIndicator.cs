/*
 * Spins a template part while a nullable direction is set: true turns it one way, false the other,
 * and null stops it. OnApplyTemplate finds the part and starts the animation. Each later change of
 * the direction rebuilds the storyboard through the property callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;

namespace Seldelio.Common.WpfCustomControls
{
    public class DriveDirectionIndicator : Control
    {

        public static readonly DependencyProperty IsReverseDirectionProperty =
            DependencyProperty.Register("IsReverseDirection", typeof(bool?), typeof(DriveDirectionIndicator),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnIsReverseDirectionChanged)));

        public bool? IsReverseDirection
        {
            get { return (bool?)GetValue(IsReverseDirectionProperty);  }
            set { SetValue(IsReverseDirectionProperty, value); }
        }

        private static void OnIsReverseDirectionChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DriveDirectionIndicator indicator = sender as DriveDirectionIndicator;
            // Every change starts a new storyboard, which replaces the earlier one; a change to null
            // stops it.
            if (indicator != null) indicator.StartAnimation();
        }

        private Path shaftPath;
        private Storyboard storyboard;

        public DriveDirectionIndicator()
        {
            DefaultStyleKey = typeof(DriveDirectionIndicator);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Without a Path named PART_Shaft in the template this is null, and StartAnimation
            // never builds a storyboard.
            this.shaftPath = this.GetTemplateChild("PART_Shaft") as Path;
            StartAnimation();
        }

        // Starts the rotation animation on the Direction Indicator
        private void StartAnimation()
        {
            if (IsReverseDirection == null)
            {
                if (this.storyboard != null) this.storyboard.Stop();
                return;
            }

            if (this.shaftPath != null)
            {
                // Two full turns per one-second cycle, repeated forever: 720 degrees forward, or
                // -720 when reversed. Each new storyboard starts again from 0.
                double angle = 720 * (IsReverseDirection.Value ? -1 : 1);
                var rotationAnimation = new DoubleAnimation(0, angle, new Duration(TimeSpan.FromMilliseconds(1000)));
                var sb = new Storyboard
                {
                    RepeatBehavior = RepeatBehavior.Forever
                };

                sb.Children.Add(rotationAnimation);

                Storyboard.SetTarget(rotationAnimation, this.shaftPath);
                // The template must give the shaft a TransformGroup as its RenderTransform, with a
                // RotateTransform as the third child; that transform's angle is what turns.
                Storyboard.SetTargetProperty(rotationAnimation, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[2].(RotateTransform.Angle)"));

                sb.Begin();
                // Kept so that a later change to null can stop it.
                this.storyboard = sb;
            }
        }
    }
}
