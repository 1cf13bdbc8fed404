/*
 * Stand-in for the native module wsdenvlp.dll, which can't be had here. It exports the three
 * functions that src/BuddyInterop.cs binds and reads this plain WSD format of its own:
 *
 *   - a header of lines "name: value", each ended by '\n'; name is one of the WsdEnvelopeEntry
 *     names (packageUrn 11 .. split 21); spaces after the colon are not part of the value; a line
 *     with an unknown name is skipped;
 *   - an empty line ends the header; every byte after it, up to size, is the body.
 *
 * Open gives 0 when no empty line ends the header within size bytes, or when a header line has no
 * colon. GetValue gives the entry's value for 11 to 21 (NULL when the WSD lacks it), the body's
 * byte count in decimal for -30, and NULL for anything else.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define FIRST_ENTRY 11
#define ENTRY_COUNT 11
#define BODY_LENGTH_ENTRY (-30)

static const char *const names[ENTRY_COUNT] = {
    "packageUrn", "contentUri", "contentType", "contentName", "contentDescription",
    "contentVendor", "rightsIssuer", "iconUri", "linkUri", "bitRate", "split"
};

typedef struct {
    char *values[ENTRY_COUNT];
    long bodyLength;
} Envelope;

void WsdEnvelope_Close(void *handle) {
    Envelope *envelope = handle;
    if (envelope == NULL) return;
    for (int i = 0; i < ENTRY_COUNT; i++) free(envelope->values[i]);
    free(envelope);
}

void *WsdEnvelope_Open(const unsigned char *data, int size) {
    Envelope *envelope = calloc(1, sizeof(Envelope));
    const char *text = (const char *)data;
    int pos = 0;
    for (;;) {
        const char *end = pos < size ? memchr(text + pos, '\n', size - pos) : NULL;
        if (end == NULL) break;
        int lineLength = (int)(end - (text + pos));
        if (lineLength == 0) {
            envelope->bodyLength = size - pos - 1;
            return envelope;
        }
        const char *colon = memchr(text + pos, ':', lineLength);
        if (colon == NULL) break;
        int nameLength = (int)(colon - (text + pos));
        for (int i = 0; i < ENTRY_COUNT; i++) {
            if ((int)strlen(names[i]) == nameLength && memcmp(names[i], text + pos, nameLength) == 0) {
                const char *value = colon + 1;
                while (value < end && *value == ' ') value++;
                free(envelope->values[i]);
                envelope->values[i] = strndup(value, end - value);
            }
        }
        pos += lineLength + 1;
    }
    WsdEnvelope_Close(envelope);
    return NULL;
}

/* A BSTR as .NET on Linux frees it: one malloc'd block, the byte count in the 4 bytes before the
 * characters, which start sizeof(void *) bytes in, and a 0 character after them. */
static uint16_t *bstrFromUtf8(const char *utf8) {
    size_t length = strlen(utf8);
    char *block = malloc(sizeof(void *) + (length + 1) * sizeof(uint16_t));
    uint16_t *chars = (uint16_t *)(block + sizeof(void *));
    const unsigned char *s = (const unsigned char *)utf8;
    uint32_t count = 0;
    while (*s) {
        uint32_t c = *s++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        for (; more > 0 && (*s & 0xC0) == 0x80; more--) c = (c << 6) | (*s++ & 0x3F);
        if (c >= 0x10000) {
            chars[count++] = (uint16_t)(0xD800 + ((c - 0x10000) >> 10));
            c = 0xDC00 + ((c - 0x10000) & 0x3FF);
        }
        chars[count++] = (uint16_t)c;
    }
    chars[count] = 0;
    uint32_t bytes = count * sizeof(uint16_t);
    memcpy((char *)chars - sizeof(uint32_t), &bytes, sizeof(uint32_t));
    return chars;
}

uint16_t *WsdEnvelope_GetValue(void *handle, int entry) {
    Envelope *envelope = handle;
    if (entry == BODY_LENGTH_ENTRY) {
        char digits[24];
        snprintf(digits, sizeof digits, "%ld", envelope->bodyLength);
        return bstrFromUtf8(digits);
    }
    if (entry < FIRST_ENTRY || entry >= FIRST_ENTRY + ENTRY_COUNT) return NULL;
    const char *value = envelope->values[entry - FIRST_ENTRY];
    return value == NULL ? NULL : bstrFromUtf8(value);
}
