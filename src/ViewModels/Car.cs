/*
 * Grid-facing car that carries type and country as names rather than ids. Data annotations require
 * Name, Model and Country, limit Weight to 300 to 1500, and check Type with CustomValidator, while
 * Validate rejects the country "N/A".
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using CarErrorSample.Models;

namespace CarErrorSample.ViewModels
{
    public class Car : IValidatableObject
    {
        [ScaffoldColumn(false)]
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }

        [Required]
        public string Model { get; set; }

        [Range(300, 1500)]
        [UIHint("Number")]
        public double Weight { get; set; }

        [UIHint("CarType")]
        [CustomValidator]
        public string Type { get; set; }
        [Required]
        [UIHint("Country")]
        public string Country { get; set; }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // The comparison is exact and case-sensitive, so "n/a" passes.
            if (Country == "N/A")
                yield return
                    new ValidationResult("Country filed is required!");
        }
    }

    public class CustomValidator : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            // Only string values and null (an empty Type) get the "N/A" check. Any other type falls
            // back to the base rule.
            if (value == null || value.GetType() == typeof (string))
            {
                if (value == null || value.ToString() == "N/A")
                {
                    // Setting ErrorMessage on the attribute before returning false supplies this
                    // message for the failed Type check.
                    ErrorMessage = "Type is required";
                    return false;
                }

                return true;
            }
                

            return base.IsValid(value);
        }
    }
}
