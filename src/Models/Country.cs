/*
 * Country entity whose instances also supply the country list: each instance builds its own three
 * sample countries on first read of Countries and returns that cached list on later reads.
 */
using System.Collections.Generic;

namespace CarErrorSample.Models
{
    public class Country
    {
        private List<Country> countries = null;


        #region Public Properties

        public int Id { get; set; }

        public string Name { get; set; }

        #endregion

        #region Public Methods

        public List<Country> Countries
        {
            get
            {
                if (countries == null)
                    countries = DummyData();
                return countries;
            }
        }
        #endregion

        /// <summary>
        /// The Id 0 entry's name "N/A" is rejected by the view model's Validate, and no stored
        /// sample car uses CountryId 0.
        /// </summary>
        private static List<Country> DummyData()
        {
            return new List<Country>()
                                           {
                                               new Country() {Id = 0, Name = "N/A"},
                                               new Country() {Id = 1, Name = "Germany"},
                                               new Country() {Id = 2, Name = "USA"}
                                           };
        }
    }
}
