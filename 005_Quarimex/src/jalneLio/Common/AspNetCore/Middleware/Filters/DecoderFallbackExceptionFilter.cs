/*
 * Turns a DecoderFallbackException, thrown when request bytes cannot be decoded in the expected
 * encoding, into a 400 asking for UTF-8 JSON; other exceptions are left untouched.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using System.Text;

namespace jalneLio.Common.AspNetCore.Middleware.Filters
{
    public class DecoderFallbackExceptionFilter : IExceptionFilter
    {
        public void OnException(ExceptionContext context)
        {
            if (context.Exception is DecoderFallbackException)
            {
                context.Result = new BadRequestObjectResult("Use Content-Type:application/json;charset=utf-8");
            }
        }
    }
}
