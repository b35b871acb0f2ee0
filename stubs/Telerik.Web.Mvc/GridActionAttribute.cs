// Stand-in for Telerik Extensions for ASP.NET MVC, which no package registry here serves: only
// the members that this application calls.
using System.Linq;
using System.Web.Mvc;

namespace Telerik.Web.Mvc
{
    /// <summary>
    /// On an ajax request, a view result whose model is a GridModel becomes JSON: the rows as
    /// "data" and, when ModelState is invalid, the error messages by key as "modelState" ("" for
    /// model-level errors). Other requests are left as they are.
    /// </summary>
    public class GridActionAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            var view = filterContext.Result as ViewResult;
            if (view == null || !(view.Model is GridModel) || !filterContext.HttpContext.Request.IsAjaxRequest())
                return;

            var modelState = filterContext.Controller.ViewData.ModelState;
            filterContext.Result = new JsonResult
            {
                Data = new
                {
                    data = ((GridModel)view.Model).Data,
                    modelState = modelState.IsValid ? null : modelState.Where(s => s.Value.Errors.Count > 0)
                        .ToDictionary(s => s.Key, s => s.Value.Errors.Select(e => e.ErrorMessage))
                }
            };
        }
    }
}
