/*
 * Turns argument pairs into Money through CurrencyCode.Create and Money.TryFromMajor, reporting
 * each failure, then folds the successes with Money.TryAdd.
 */
using System.Globalization;
using SYRENO.Finance;
using SYRENO.Primitives.Results;

// Reads pairs "<amount> <currency>", prints each as Money, then the sum of those that were made.
var made = new List<Money>();
// An unpaired last argument is never read.
for (var i = 0; i + 1 < args.Length; i += 2)
{
    var code = CurrencyCode.Create(args[i + 1]);
    var money = code.IsSuccess
        ? Money.TryFromMajor(decimal.Parse(args[i], CultureInfo.InvariantCulture), code.Value)
        : null;
    if (money is not { IsSuccess: true })
    {
        // money is null only when the code failed; the Result cast then gives both sides one type,
        // so that code's error is printed.
        Print($"{args[i]} {args[i + 1]}", (money ?? (Result)code).Error!);
        continue;
    }
    made.Add(money.Value);
    Console.WriteLine($"{args[i]} {args[i + 1]}: {Show(money.Value)}");
}

if (made.Count == 0)
    return;

var sum = Result.Success(made[0]);
// Once a step fails, for example on mixed currencies, sum keeps that first error.
foreach (var next in made.Skip(1))
    sum = sum.IsSuccess ? Money.TryAdd(sum.Value, next) : sum;

if (sum.IsSuccess)
    Console.WriteLine($"sum: {Show(sum.Value)}");
else
    Print("sum", sum.Error!);

static string Show(Money money) => $"{money.MinorAmount} minor units ({money.ToMajor()} {money.Currency})";

static void Print(string what, Error error) => Console.WriteLine($"{what}: {error.Code}: {error.Message}");
