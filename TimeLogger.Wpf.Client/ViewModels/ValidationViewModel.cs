using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace TimeLogger.Wpf.Client.ViewModels
{
    /// <summary>
    /// Reports the data-annotation rules of a view model's properties to the bindings that
    /// validate on data errors.
    /// </summary>
    public abstract class ValidationViewModel : IDataErrorInfo
    {
        public string Error => null;

        public string this[string columnName]
        {
            get
            {
                var results = new List<ValidationResult>();
                var value = GetType().GetProperty(columnName)?.GetValue(this);
                Validator.TryValidateProperty(value, new ValidationContext(this) { MemberName = columnName }, results);
                return string.Join(Environment.NewLine, results.Select(r => r.ErrorMessage));
            }
        }
    }
}
