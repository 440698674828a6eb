/*
 * Wraps a compiled pixel shader as an effect with one brush sampler and eight double inputs. Input
 * feeds sampler register 0, and the eight channel values feed constant registers 0 to 7 in
 * declaration order. The Multiply group defaults to 1.0 and the Add group to 0.0. A value reaches
 * the shader only through its change callback or through UpdateShaderValue, so the constructor
 * loads the shader and then pushes every current value once.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace SilverXFlashSdk.Effects
{
    public class ColorTransformEffect : ShaderEffect
    {
        /// <summary>
        /// Sampler index 0 must match the sampler register that the compiled shader reads its input
        /// from.
        /// </summary>
        public static readonly DependencyProperty InputProperty =
            RegisterPixelShaderSamplerProperty("Input", typeof(ColorTransformEffect), 0);
        /// <summary>
        /// PixelShaderConstantCallback(n) copies each new value into constant register n, so the
        /// index given here decides which shader input a property drives, not the property's name.
        /// Registers 0 to 3 start at 1.0.
        /// </summary>
        public static readonly DependencyProperty MultiplyRedProperty =
            DependencyProperty.Register("MultiplyRed", typeof(double), typeof(ColorTransformEffect), new PropertyMetadata(1.0, PixelShaderConstantCallback(0)));
        public static readonly DependencyProperty MultiplyGreenProperty =
            DependencyProperty.Register("MultiplyGreen", typeof(double), typeof(ColorTransformEffect), new PropertyMetadata(1.0, PixelShaderConstantCallback(1)));
        public static readonly DependencyProperty MultiplyBlueProperty =
            DependencyProperty.Register("MultiplyBlue", typeof(double), typeof(ColorTransformEffect), new PropertyMetadata(1.0, PixelShaderConstantCallback(2)));
        public static readonly DependencyProperty MultiplyAlphaProperty =
            DependencyProperty.Register("MultiplyAlpha", typeof(double), typeof(ColorTransformEffect), new PropertyMetadata(1.0, PixelShaderConstantCallback(3)));
        /// <summary>
        /// Registers 4 to 7 start at 0.0. Swapping the index between two registrations would swap
        /// which values the shader sees.
        /// </summary>
        public static readonly DependencyProperty AddRedProperty =
            DependencyProperty.Register("AddRed", typeof(double), typeof(ColorTransformEffect), new PropertyMetadata(0.0, PixelShaderConstantCallback(4)));
        public static readonly DependencyProperty AddGreenProperty =
            DependencyProperty.Register("AddGreen", typeof(double), typeof(ColorTransformEffect), new PropertyMetadata(0.0, PixelShaderConstantCallback(5)));
        public static readonly DependencyProperty AddBlueProperty =
            DependencyProperty.Register("AddBlue", typeof(double), typeof(ColorTransformEffect), new PropertyMetadata(0.0, PixelShaderConstantCallback(6)));
        public static readonly DependencyProperty AddAlphaProperty =
            DependencyProperty.Register("AddAlpha", typeof(double), typeof(ColorTransformEffect), new PropertyMetadata(0.0, PixelShaderConstantCallback(7)));
        public ColorTransformEffect()
        {
            PixelShader pixelShader = new PixelShader();
            // The relative pack URI points into the SilverXFlashSdk assembly, so the compiled
            // shader has to be included there as a resource at Effects/ColorTransformEffect.ps.
            pixelShader.UriSource =
                new Uri("/SilverXFlashSdk;Component/Effects/ColorTransformEffect.ps", UriKind.Relative);
            PixelShader = pixelShader;

            // Change callbacks never run for default values. Without these nine calls the
            // registers would not receive 1.0 and 0.0 until each property was first set; for
            // example, MultiplyRed would never send its 1.0 default.
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(MultiplyRedProperty);
            UpdateShaderValue(MultiplyGreenProperty);
            UpdateShaderValue(MultiplyBlueProperty);
            UpdateShaderValue(MultiplyAlphaProperty);
            UpdateShaderValue(AddRedProperty);
            UpdateShaderValue(AddGreenProperty);
            UpdateShaderValue(AddBlueProperty);
            UpdateShaderValue(AddAlphaProperty);
        }

        public Brush Input
        {
            get { return (Brush)GetValue(InputProperty); }
            set { SetValue(InputProperty, value); }
        }
        /// <summary>
        /// Each wrapper goes through GetValue and SetValue, so an assignment takes the callback
        /// path into its shader register.
        /// </summary>
        public double MultiplyRed
        {
            get { return (double)GetValue(MultiplyRedProperty); }
            set { SetValue(MultiplyRedProperty, value); }
        }
        public double MultiplyGreen
        {
            get { return (double)GetValue(MultiplyGreenProperty); }
            set { SetValue(MultiplyGreenProperty, value); }
        }
        public double MultiplyBlue
        {
            get { return (double)GetValue(MultiplyBlueProperty); }
            set { SetValue(MultiplyBlueProperty, value); }
        }
        public double MultiplyAlpha
        {
            get { return (double)GetValue(MultiplyAlphaProperty); }
            set { SetValue(MultiplyAlphaProperty, value); }
        }
        public double AddRed
        {
            get { return (double)GetValue(AddRedProperty); }
            set { SetValue(AddRedProperty, value); }
        }
        public double AddGreen
        {
            get { return (double)GetValue(AddGreenProperty); }
            set { SetValue(AddGreenProperty, value); }
        }
        public double AddBlue
        {
            get { return (double)GetValue(AddBlueProperty); }
            set { SetValue(AddBlueProperty, value); }
        }
        public double AddAlpha
        {
            get { return (double)GetValue(AddAlphaProperty); }
            set { SetValue(AddAlphaProperty, value); }
        }
    }
}
