/*
 * Turns a measurement unit and an image resolution into per-axis aspect numerators and
 * denominators. Set Unit and Resolution first, then call Apply; the four read-only properties keep
 * the values from the most recent Apply. Resolution is normalised when it is set: a missing
 * resolution gets a 300-per-inch default, and a relative resolution is rescaled to inches. The
 * result is then converted to centimetres.
 */
using System;
using ImageGear.Core;

namespace ImageGear.ART.Forms
{
    /// <summary>
    /// Converts measurement units between different resolutions.
    /// </summary>
    internal class MeasurementUnitConverter
    {
        private ImGearARTMeasurementUnit unit;
        
        /// <summary>
        /// Holds a normalised copy of the assigned resolution, always in centimetre units once
        /// Resolution has been set.
        /// </summary>
        ImGearResolution resolution;
 
        int aspectNumeratorX,  aspectNumeratorY;
        int aspectDenominatorX, aspectDenominatorY;

        public int AspectNumeratorX { get { return aspectNumeratorX; } }
        public int AspectNumeratorY { get { return aspectNumeratorY; } }
        public int AspectDenominatorX { get { return aspectDenominatorX; } }
        public int AspectDenominatorY { get { return aspectDenominatorY; } }

        /// <summary>
        /// Sets the unit.
        /// </summary>
        /// <value>The unit to set.</value>
        public ImGearARTMeasurementUnit Unit
        {
            set { unit = value; }
        }

        /// <summary>
        /// Sets the resolution.
        /// </summary>
        /// <value>The resolution to set.</value>
        public IImGearResolution Resolution
        {
            set 
            {
                resolution.Units = value.Units;
                resolution.XNumerator = value.XNumerator;
                resolution.XDenominator = value.XDenominator;
                resolution.YNumerator = value.YNumerator;
                resolution.YDenominator = value.YDenominator;

                // Only when both numerators are zero is this treated as missing; a single zero
                // axis is kept as it is.
                if ((resolution.XNumerator == 0) && (resolution.YNumerator == 0))
                {
                    resolution.XNumerator = 300;
                    resolution.YNumerator = 300;

                    resolution.XDenominator = resolution.YDenominator = 1;
                    resolution.Units = ImGearResolutionUnits.InchResolution;
                }
                
                // A relative resolution keeps its X:Y ratio, with Y fixed at 300 per inch. For
                // example, X 2/1 and Y 1/1 give XNumerator 600000000 over 1000000, which is 600
                // per inch, and Y becomes 300 per inch.
                if (resolution.Units == ImGearResolutionUnits.NoAbsoluteResolution)
                {
                    resolution.XNumerator = (int)(300000000 * ((double)resolution.XNumerator / resolution.XDenominator) / ((double)resolution.YNumerator / resolution.YDenominator));
                    resolution.XDenominator = 1000000;
                    resolution.YNumerator = 300000000;
                    resolution.YDenominator = 1000000;
                    resolution.Units = ImGearResolutionUnits.InchResolution;
                }

                // Converting last means Apply always reads per-centimetre values, whatever units
                // the caller supplied.
                resolution.ConvertUnits(ImGearResolutionUnits.CentimeterResolution);                
            }
        }

        /// <summary>
        /// Applies the conversion settings.
        /// </summary>
        public void Apply()
        {
            // Pixels need no resolution scaling, so both axes map one to one.
            if (unit == ImGearARTMeasurementUnit.Pixel)
            {
                aspectNumeratorY = aspectNumeratorX = 1;
                aspectDenominatorX = aspectDenominatorY = 1;
            }
            else
            {
                aspectNumeratorY = aspectNumeratorX = unit.AspectNumerator;
                // The denominator grows with the rounded dots per centimetre of each axis. If X
                // resolves to 118.1 per centimetre, that rounds to 118, and aspectDenominatorX
                // becomes unit.AspectDenominator times 118; Y is computed the same way.
                aspectDenominatorX = unit.AspectDenominator * (Int32)Math.Round((double)(resolution.XNumerator) / resolution.XDenominator);
                aspectDenominatorY = unit.AspectDenominator * (Int32)Math.Round((double)(resolution.YNumerator) / resolution.YDenominator);
            }
        }
    }
}
