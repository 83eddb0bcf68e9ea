/*
 * Rejects invalid model state with ValidationFailedResult and, for actions declaring an
 * accessToken parameter, rejects a missing or null argument with 422.
 */
using jalneLio.Common.AspNetCore.Data;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Linq;

namespace jalneLio.Common.AspNetCore.Middleware.Filters
{
    public class ValidationFilter : ActionFilterAttribute
    {
        private const string AccessTokenParameterName = "accessToken";

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            if (!context.ModelState.IsValid)
            {
                context.Result = new ValidationFailedResult(context.ModelState);
            }

            // The name match is ordinal and case-sensitive.
            var actionHasAccessTokenParameter = context.ActionDescriptor.Parameters.Any(p => p.Name.Equals(AccessTokenParameterName));

            if (actionHasAccessTokenParameter)
            {
                var accessTokenExists = context.ActionArguments.ContainsKey(AccessTokenParameterName) &&
                                        context.ActionArguments[AccessTokenParameterName] != null;

                // Both checks run even after the first sets Result; when both fail, this 422
                // replaces the 400 and lists the actual model state errors, not the generic ones.
                if (!accessTokenExists)
                {
                    context.ModelState.AddModelError(AccessTokenParameterName, $"{AccessTokenParameterName} is required");
                    context.Result = new UnprocessableEntityObjectResult(context.ModelState);
                }
            }

            base.OnActionExecuting(context);
        }
    }
}
