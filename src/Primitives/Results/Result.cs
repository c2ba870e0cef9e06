namespace SYRENO.Primitives.Results;

/// <summary>
/// Outcome of an operation: a success, or a failure that carries its Error.
/// </summary>
public class Result
{
    protected Result(bool isSuccess, Error? error) => (IsSuccess, Error) = (isSuccess, error);

    public bool IsSuccess { get; }
    public bool IsFailure => !IsSuccess;

    /// <summary>
    /// Null on a success.
    /// </summary>
    public Error? Error { get; }

    public static Result<T> Success<T>(T value) => new(value, true, null);

    public static Result<T> Failure<T>(Error error) => new(default, false, error);
}

public sealed class Result<T> : Result
{
    private readonly T? _value;

    internal Result(T? value, bool isSuccess, Error? error) : base(isSuccess, error) => _value = value;

    /// <summary>
    /// Throws InvalidOperationException on a failure, which has no value.
    /// </summary>
    public T Value => IsSuccess
        ? _value!
        : throw new InvalidOperationException($"A failed result has no value: {Error!.Code}.");

    public static implicit operator Result<T>(T value) => Success(value);
}
