namespace SharedProjectQuamemex.SkiasVisuals
{
    /// <summary>
    /// Slider whose values are of type T (StepSlider&lt;T&gt;).
    /// </summary>
    public interface ISliderGeneric<T>
    {
        T Value { get; set; }

        /// <summary>
        /// Value shown while the user drags, before it is written to Value.
        /// </summary>
        T ShownValue { get; set; }

        T MinValue { get; set; }

        T MaxValue { get; set; }

        T Step { get; set; }
    }
}
