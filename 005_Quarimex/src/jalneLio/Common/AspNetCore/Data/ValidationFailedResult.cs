/*
 * Turns invalid model state into a 400 response whose body holds a fixed message and, per failing
 * key, only a generic error text, so the real validation messages are not returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Newtonsoft.Json;

namespace jalneLio.Common.AspNetCore.Data
{
    public class ValidationFailedResult : ObjectResult
    {
        public ValidationFailedResult(ModelStateDictionary modelState)
            : base(new ValidationResultModel(modelState))
        {
            StatusCode = (int) HttpStatusCode.BadRequest;
        }
    }

    public class ValidationResultModel
    {
        public ValidationResultModel(ModelStateDictionary modelState)
        {
            Message = "The request is invalid.";
            // Keys without errors are dropped; a key with several errors still maps to a
            // one-element array.
            ModelState = modelState.Where(x => x.Value.Errors.Count > 0).ToDictionary(x => x.Key, x => new[] { "An error has occurred." });
        }

        [JsonProperty(PropertyName = "Message")]
        public string Message { get; }

        [JsonProperty(PropertyName = "ModelState")]
        public Dictionary<string, string[]> ModelState { get; }
    }
}
