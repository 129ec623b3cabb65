/*
 * Chooses one of three supplied plural forms for a count, using the Russian gettext rule.
 */
namespace Ru {
   using Genesis.Localization;

   public class Package : LocalizationPackage {
      protected override object Plural(int count, params object[] forms) {
         // https://www.gnu.org/software/gettext/manual/html_node/Plural-forms.html#Plural-forms
         // plural=(n%10==1 && n%100!=11 ? 0 : n%10>=2 && n%10<=4 && (n%100<10 || n%100>=20) ? 1 : 2);
         var mod10  = count % 10;
         var mod100 = count % 100;
         // For example, 21 gives mod10 1 and mod100 21, so it takes forms[0], while 11 is
         // excluded.
         if (mod10 == 1 && mod100 != 11) {
            return forms[0];
         } else if (mod10 >= 2 && mod10 <= 4 && (mod100 < 10 || mod100 >= 20)) {
            return forms[1];
         } else {
            // Counts such as 0, 5, 12 and 25 end up here.
            return forms[2];
         }
      }
   }
}
