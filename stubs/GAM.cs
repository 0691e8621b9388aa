// Stand-in for GAM, the GeneXus Access Manager, a sign-in service that is not rebuilt here: the
// signed-in user is the setting GAM:User, and the functionality keys granted to that user are the
// list GAM:Functionalities. A key that the list lacks is refused.
using System.Linq;
using GeneXus.Application;
using Microsoft.Extensions.Configuration;

namespace GeneXus.Web.Security
{
   public static class GAM
   {
      public static string GetUserId( IGxContext context )
      {
         return context.Configuration?["GAM:User"] ?? "";
      }

      public static bool CheckFunctionalityKey( IGxContext context, string functionalityKey )
      {
         return context.Configuration?.GetSection("GAM:Functionalities").GetChildren().Any(key => key.Value == functionalityKey) ?? false;
      }
   }
}
