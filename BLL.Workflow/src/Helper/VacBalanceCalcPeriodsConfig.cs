namespace BLL.Workflow.Helper
{
    /// <summary>
    /// When a vacation balance is taken (the VacBalanceCalcPeriod settings of each balance): at the
    /// start of the year, in the current payroll month, in the request's month, in the month that
    /// ends the year, or at the vacation's start or end; Gregorian, Hijri, Hijri for the holidays
    /// balance and Hijri for permissions.
    /// </summary>
    public enum VacBalanceCalcPeriodsConfig
    {
        بداية_العام = 1,
        شهر_طلب_الاجازة = 2,
        شهر_نهاية_العام = 3,
        الشهر_الحالي_لطرفي_الزمن_للأجازات = 4,
        بداية_العام_الهجري = 5,
        شهر_الاجازة_الهجري = 6,
        شهر_نهاية_العام_الهجري = 7,
        بداية_الاجازة_الهجري = 8,
        نهاية_الاجازة_الهجري = 9,
        بداية_الاجازة = 10,
        نهاية_الاجازة = 11,
        بداية_العام_الهجري_للأعياد = 12,
        شهر_الاجازة_الهجري_للأعياد = 13,
        شهر_نهاية_العام_الهجري_للأعياد = 14,
        بداية_الاجازة_الهجري_للأعياد = 15,
        نهاية_الاجازة_الهجري_للأعياد = 16,
        بداية_العام_الهجري_للإستئذانات = 17,
        شهر_الاجازة_الهجري_للإستئذانات = 18,
        شهر_نهاية_العام_الهجري_للإستئذانات = 19,
        بداية_الاجازة_الهجري_للإستئذانات = 20,
        نهاية_الاجازة_الهجري_للإستئذانات = 21
    }
}
