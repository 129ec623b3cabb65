/*
 * Chooses between two plural forms: forms[0] for a count of exactly 1, forms[1] otherwise.
 */
namespace En {
    using global::System;
    using global::Genesis.Localization;

    public class Package : LocalizationPackage {
        protected override Object Plural(Int32 count, params Object[] forms) {
            if ((count == 1)) {
                return forms[0];
            }
            // Zero and negative counts also land here.
            return forms[1];
        }
    }
}
