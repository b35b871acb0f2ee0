/*
 * Car type entity whose instances also supply the type list: each instance builds and caches its
 * own copy of the three sample types on first read of CarTypes, and returns that same list
 * afterwards.
 */
using System.Collections.Generic;

namespace CarErrorSample.Models
{
    public class CarType
    {
        List<CarType> types = null;
        #region Public Properties
		
		public int Id { get; set; }

        public string Name { get; set; }
        

        #endregion

        #region Public Methods

        public List<CarType> CarTypes
        {
            get
            {
                if (types == null)
                    types = DummyData();
                return types;
            }
        }
        #endregion

        /// <summary>
        /// The Id 0 entry's name "N/A" is the value the view model's CustomValidator rejects, so it
        /// can be listed but not saved as a type.
        /// </summary>
        private static List<CarType> DummyData()
        {
            return new List<CarType>()
                                            {
                                                new CarType(){Id = 0, Name = "N/A"},
                                                new CarType(){Id = 1, Name = "Automatic"},
                                                new CarType(){Id = 2, Name = "Manual"}
                                            };
        }
    }
}
