using System;

namespace Zentevik.LanmeBex.DataSDK.Obex
{
	/// <summary>
	/// Response code from an OBEX server
	/// </summary>
	internal enum ResponseCode: byte
	{
		/// <summary>
		/// Values are single bytes with the high bit set; the upper bits group codes by class,
		/// matching HTTP status codes with that bit added.
		/// </summary>
		Continue = 0x90,					// Continue
		SwitchingProtocol = 0x91,			// Switching Protocol
		/// <summary>
		/// Success codes start at 0xA0; values below 0x90 are not listed, so an unlisted byte casts
		/// to an unnamed value.
		/// </summary>
		OK = 0xA0,							// Ok
		Created = 0xA1,						// Created
		Accepted = 0xA2,					// Accepted
		NoAuthoritativeInformation = 0xA3,	// Non-Authoritative Information
		NoContent = 0xA4,					// No Content
		ResetContent = 0xA5,				// Reset Content
		PartialContent = 0xA6,				// Partial Content
		MultipleChoices = 0xB0,				// Multiple Choices
		MovedPermanently = 0xB1,			// Moved Permanently
		MovedTemporarily = 0xB2,			// Moved Temporarily
		SeeOther = 0xB3,					// See Other
		NotModified = 0xB4,					// Not Modified
		UseProxy = 0xB5,					// Use Proxy
		BadRequest = 0xC0,					// Bad Request
		Unauthorized = 0xC1,				// Unauthorized
		PaymentRequired = 0xC2,				// Payment Required
		Forbidden = 0xC3,					// Forbidden
		NotFound = 0xC4,					// Not Found
		MethodNotAllowed = 0xC5,			// Method Not Allowed
		NotAcceptable = 0xC6,				// Not Acceptable
		ProxyAuthenticationRequired = 0xC7,	// Proxy Authentication Required
		RequestTimeOut = 0xC8,				// Request Time-out
		Conflict = 0xC9,					// Conflict
		Gone = 0xCA,						// Gone
		LengthRequired = 0xCB,				// Length Required
		PreconditionFailed = 0xCC,			// Precondition Failed
		RequestedEntityTooLarge = 0xCD,		// Requested Entity Too Large
		RequestURLTooLarge = 0xCE,			// Request-URL Too Large
		UnsupportedMediaType = 0xCF,		// Unsupported Media Type
		InternalServerError = 0xD0,			// Internal Server Error
		NotImplemented = 0xD1,				// Not Implemented
		BadGateway = 0xD2,					// Bad Gateway
		ServiceUnavailable = 0xD3,			// Service Unavailable
		GatewayTimeout = 0xD4,				// Gateway Timeout
		VersionNotSupported = 0xD5,			// HTTP Version Not Supported
		/// <summary>
		/// Codes 0xE0 and up have no HTTP counterpart.
		/// </summary>
		DatabaseFull = 0xE0,				// Database Full
		DatabaseLocked = 0xE1,				// Database Locked
	}
}
