/*
 * Stand-in for the native shared licencing library (the licence server side of
 * SharedLicencingProvider in part 036). It ALWAYS refuses: every licence request gets an error
 * text, no licence server, class, dongle or module is ever found, no port answers, and no key,
 * file, token, setting or date changes that.
 */
#include <stdint.h>
#include <stdio.h>
#include <stddef.h>

typedef struct
{
    char message[512];
} LicencingInstance;

static LicencingInstance instance;

void *GetLicencingInstanceInternal(void)
{
    return &instance;
}

static const char *Refuse(LicencingInstance *licencing, const char *format, const char *first, const char *second)
{
    snprintf(licencing->message, sizeof licencing->message, format, first ? first : "", second ? second : "");
    return licencing->message;
}

const char *UseDemoLicenceInternal(LicencingInstance *licencing)
{
    return Refuse(licencing, "No demo licence is available.%s%s", NULL, NULL);
}

const char *UseNetworkLicenceInternal(LicencingInstance *licencing, const char *serverAndPort, const char *licenceClass, int32_t timeout)
{
    return Refuse(licencing, "No licence server answered at %s for licence class '%s'.", serverAndPort, licenceClass);
}

const char *UseLocalLicenceInternal(LicencingInstance *licencing, const char *licenceFile, const char *token, const char *hostId, int32_t save)
{
    return Refuse(licencing, "The local licence %s is not valid for host '%s'.", licenceFile, hostId);
}

const char *ValidateLocalLicenceInternal(LicencingInstance *licencing, const char *token, const char *hostId)
{
    return Refuse(licencing, "The licence token is not valid for host '%s'.%s", hostId, NULL);
}

const char *ValidateLocalLicenceFileInternal(LicencingInstance *licencing, const char *licenceFile, const char *hostId)
{
    return Refuse(licencing, "The licence file %s is not valid for host '%s'.", licenceFile, hostId);
}

int32_t StopWebLicenceRefreshInternal(LicencingInstance *licencing)
{
    return 0;
}

uint32_t GetLicenceHostIDInternal(LicencingInstance *licencing)
{
    return 0;
}

int32_t WhoKeepsSentinelLoadedInternal(LicencingInstance *licencing)
{
    return 0;
}

int32_t CheckPortUDPInternal(LicencingInstance *licencing, const char *server, uint16_t port)
{
    return 0;
}

void FindLicenceManagersInternal(LicencingInstance *licencing, const char *search)
{
}

/* The lists end at their first NULL entry; none has any entries. */

const char *GetServerInternal(LicencingInstance *licencing, int32_t index)
{
    return NULL;
}

const char *GetClassInternal(LicencingInstance *licencing, const char *server, int32_t index)
{
    return NULL;
}

const char *GetDongleInternal(int32_t index)
{
    return NULL;
}

const char *GetModuleInternal(LicencingInstance *licencing, int32_t index)
{
    return NULL;
}
