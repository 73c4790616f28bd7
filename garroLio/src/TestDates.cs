/*
 * Groups three dates and a full-licence flag as one public record.
 */
using System;
namespace garroLio
{
    public class TestDates
    {
        public DateTime dtTestSystemDate;
        public DateTime dtTestEvalExpireDate;
        public DateTime dtTestLicenceExpireDate;
        public Boolean FullyLicenced;
    }
}
