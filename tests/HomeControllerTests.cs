using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CarErrorSample.Tests
{
    /// <summary>
    /// Drives the app as ./start serves it, on 127.0.0.1 and the port in PORT (8080 by default).
    /// </summary>
    public class HomeControllerTests
    {
        private static readonly HttpClient Client = new HttpClient
        {
            BaseAddress = new Uri("http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PORT") ?? "8080"))
        };

        private static HttpResponseMessage Post(string path, string form)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, path)
            {
                Content = new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded")
            };
            // This header makes IsAjaxRequest true, so GridActionAttribute turns the view result
            // into JSON. Without it, the server answers HTML and JObject.Parse fails.
            request.Headers.Add("X-Requested-With", "XMLHttpRequest");
            // Blocks on the task because every test here is synchronous.
            return Client.SendAsync(request).Result;
        }

        private static JObject Json(HttpResponseMessage response)
        {
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JObject.Parse(response.Content.ReadAsStringAsync().Result);
        }

        private static string Get(string path)
        {
            var response = Client.GetAsync(path).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        private static string[] Options(string page, string select)
        {
            // The page must contain the named select. If it does not, start is -1 and the next
            // IndexOf call throws. The regex captures each option's text up to the first "<".
            var start = page.IndexOf("name=\"" + select + "\"");
            return Regex.Matches(page.Substring(start, page.IndexOf("</select>", start) - start), "<option[^>]*>([^<]*)<")
                .Cast<Match>().Select(option => option.Groups[1].Value).ToArray();
        }

        private static string[] Rows(JObject answer)
        {
            // Joins four fields with "|", for example "Golf|SR 1.6|Manual|Germany". A trailing
            // space such as "SR 1.6 " is kept, so near-identical rows stay distinct.
            return answer["data"]
                .Select(car => string.Join("|", car["Name"], car["Model"], car["Type"], car["Country"]))
                .ToArray();
        }

        private static string[] Errors(JObject answer)
        {
            // modelState is null when the model is valid, so the empty object yields an empty
            // array. Each message gets its key as a prefix, so a model-level error reads ":
            // Country filed is required!". Sorting keeps the key order from mattering.
            return (answer["modelState"] as JObject ?? new JObject()).Properties()
                .SelectMany(errors => errors.Value.Select(message => errors.Name + ": " + message))
                .OrderBy(error => error).ToArray();
        }

        [Fact]
        public void SelectCarAnswersTheCarsWithTypeAndCountryNames()
        {
            Assert.Equal(
                new[] { "Mercedes Benz|GLK350|Automatic|Germany", "Golf|SR 1.6 |Automatic|USA", "Golf|SR 1.6|Manual|Germany" },
                Rows(Json(Post("/Home/_SelectCar", ""))));
        }

        [Fact]
        public void IndexOffersTheTypesAndCountriesInTheCarEditors()
        {
            var page = Get("/");
            Assert.Equal(new[] { "N/A", "Automatic", "Manual" }, Options(page, "Type"));
            Assert.Equal(new[] { "N/A", "Germany", "USA" }, Options(page, "Country"));
        }

        [Fact]
        public void AboutAnswersTheAboutPage()
        {
            Assert.Contains("<h1>About</h1>", Get("/Home/About"));
        }

        [Fact]
        public void UpdateCarWithAnUnknownTypeAnswersTheErrorView()
        {
            var response = Post("/Home/_UpdateCar", "Name=Polo&Model=X&Weight=1000&Type=Diesel&Country=USA");
            // An unknown Type never reaches the JSON path. The server answers with its error view
            // and status 500.
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Contains("an error occurred while processing your request", response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// A valid form passes no errors, so params gives an empty array. A Weight of 1501 breaks
        /// the 300 to 1500 range.
        /// </summary>
        [Theory]
        [InlineData("Name=Polo&Model=X&Weight=1000&Type=Manual&Country=USA")]
        [InlineData("Name=Polo&Model=X&Weight=1000&Type=N/A&Country=USA", "Type: Type is required")]
        [InlineData("Name=Polo&Model=X&Weight=1000&Type=&Country=USA", "Type: Type is required")]
        [InlineData("Name=Polo&Model=X&Weight=1000&Type=Manual&Country=N/A", ": Country filed is required!")]
        [InlineData("Name=&Model=X&Weight=1501&Type=Manual&Country=USA",
            "Name: The Name field is required.", "Weight: The field Weight must be between 300 and 1500.")]
        public void UpdateCarAnswersTheRowsAndTheBrokenRulesByKey(string form, params string[] errors)
        {
            var answer = Json(Post("/Home/_UpdateCar", form));
            Assert.Equal(errors, Errors(answer));
            // Every case, valid or not, must still answer all three rows.
            Assert.Equal(3, Rows(answer).Length);
        }
    }
}
