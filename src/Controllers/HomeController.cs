/*
 * Serves the grid page and its ajax actions over in-memory car data. Index puts the type and
 * country lists in ViewBag, while _SelectCar and _UpdateCar both return the grid list built by
 * Cars(), which turns each stored car's TypeId and CountryId into display names. On update, a
 * valid posted car is copied into a new stored-model Car, and its type name is mapped back to an
 * id.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using System.Linq;
using CarErrorSample.Models;
using CarErrorSample.ViewModels;
using Telerik.Web.Mvc;

namespace CarErrorSample.Controllers
{
    public class HomeController : Controller
    {

        public ActionResult Index()
        {
            ViewBag.CarTypes = new CarType().CarTypes;
            ViewBag.Countries = new Country().Countries;
            return View();
        }
      
        [GridAction]
        public ActionResult _SelectCar()
        {
            return View(new GridModel(Cars()));
        }

       
        [GridAction]
        [HttpPost]
        public ActionResult _UpdateCar(CarErrorSample.ViewModels.Car car)
        {
            var carServiceModel = new CarErrorSample.Models.Car();
            if (ModelState.IsValid)
            {
                // Country is posted as a name, which can't bind to the stored model's Country object.
                TryUpdateModel(carServiceModel, null, null, new[] { "Country" });
                // Single throws unless exactly one type has the posted name, so "Manual" gives
                // TypeId 2 but an unknown name raises an exception.
                var type = new CarType().CarTypes.Where(t => t.Name == car.Type).Single();
                carServiceModel.TypeId = type.Id;
            }
            return View(new GridModel(Cars()));
        }

        public ActionResult About()
        {
            return View();
        }

        private IEnumerable<CarErrorSample.ViewModels.Car> Cars()
        {
          var types = new CarType().CarTypes;
          var countries = new Country().Countries;

          // Select is deferred, so these lookups run when the grid enumerates the list; a car
          // whose TypeId or CountryId matches no entry makes Single throw at that point.
          var list = Models.Car.Cars().Select(t => new CarErrorSample.ViewModels.Car
          {
              Model = t.Model,
              Name = t.Name,
              Weight = t.Weight,
              Type = types.Where(x => x.Id == t.TypeId).Single().Name,
              Country = countries.Where(x => x.Id == t.CountryId).Single().Name,

          });
          ViewBag.CarTypes = types;
          ViewBag.Countries = countries;

          return list;
        }
    }

   
}
