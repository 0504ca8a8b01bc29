using System.Collections.Generic;

namespace telveTor.MvvmCross.Validator
{
    /// <summary>
    /// The failing rules of one validated property, as published on its error property.
    /// </summary>
    public interface IValidationErrors : IList<IValidationRule>
    {
    }
}
