namespace SYRENO.Primitives.Results;

public enum ErrorType
{
    Validation,
    NotFound,
    Conflict,
    Failure
}

/// <summary>
/// Why an operation failed: Code is the stable identifier, Message the text for a reader.
/// </summary>
public sealed record Error(string Code, string Message, ErrorType Type)
{
    public static Error Validation(string code, string message) => new(code, message, ErrorType.Validation);

    public static Error NotFound(string code, string message) => new(code, message, ErrorType.NotFound);

    public static Error Conflict(string code, string message) => new(code, message, ErrorType.Conflict);

    public static Error Failure(string code, string message) => new(code, message, ErrorType.Failure);
}
