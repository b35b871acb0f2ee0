/*
 * Stored car model with a fixed sample list, where each car refers to its type and country by id;
 * HomeController resolves those ids against the CarType and Country lists.
 */
using System.Collections.Generic;


namespace CarErrorSample.Models
{
    public class Car
    {
        #region Public Properties
		
		public int Id { get; set; }

        public string Name { get; set; }
        public string Model { get; set; }
        public double Weight { get; set; }
        public int TypeId { get; set; }
        public int CountryId { get; set; }
        public CarType CarType { get; set; }
        public Country Country { get; set; }

        #endregion

        #region Public Methods
        
        /// <summary>
        /// Builds new Car instances on every call, so changes made to returned cars are not kept
        /// between calls. TypeId values 1 and 2 match "Automatic" and "Manual", and CountryId
        /// values 1 and 2 match "Germany" and "USA". The CarType and Country properties are left
        /// null here.
        /// </summary>
        public static List<Car> Cars()
        {
            return new List<Car>()
                   {
                       new Car
                           {
                               Id = 1,
                               Name = "Mercedes Benz",
                               Model = "GLK350",
                               Weight = 1200,
                               TypeId = 1,
                               CountryId = 1,
                           },
                       new Car
                           {
                               Id = 2,
                               Name = "Golf", 
                               Model = "SR 1.6 ", 
                               Weight = 900.0, TypeId = 1,
                               CountryId = 2,
                           },
                       new Car
                           {
                               Id = 3,
                               Name = "Golf", 
                               Model = "SR 1.6",
                               Weight = 900.0,
                               TypeId = 2,
                               CountryId = 1,
                           },

                   };

        }

        #endregion
    }
}
