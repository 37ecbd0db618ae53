/* Stand-in for AS4.NativeProxy.dll, the native proxy to the adaptive-sleep service and its ACPI
   driver, which can't be had here: a plain service that keeps its settings in memory for the process. */
#include <stdint.h>
#include <stdlib.h>

enum { STATUS_OK, STATUS_FAILED, STATUS_SERVICE_NOT_RUNNING };

typedef struct { uint32_t uHour, uMinute; } AbsoluteTime;

static int32_t bOpen, bFeature, bDynamicHA, bHeuristicsLock, iPowerPlan;
static uint32_t uStrength = 1, uFeedback, uRelative[2];
static AbsoluteTime absolute[2];

#define REQUIRE_SESSION if (!bOpen) return STATUS_SERVICE_NOT_RUNNING
#define REQUIRE(cond) if (!(cond)) return STATUS_FAILED

int InitializeAS4Service(void)
{
    const char *feedback = getenv("AS4_SERVICE_FEEDBACK");
    uFeedback = feedback ? (uint32_t)strtoul(feedback, NULL, 10) : 0;
    bOpen = 1;
    return STATUS_OK;
}

int UnInitializeAS4Service(void) { bOpen = 0; return STATUS_OK; }

int GetAS4FeatureStatus(int32_t *bEnable) { REQUIRE_SESSION; *bEnable = bFeature; return STATUS_OK; }
int SetAS4FeatureStatus(int32_t bEnable) { REQUIRE_SESSION; bFeature = bEnable; return STATUS_OK; }

int GetDynamicHAStatusNative(int32_t *bEnable) { REQUIRE_SESSION; *bEnable = bDynamicHA; return STATUS_OK; }
int SetDynamicHAStatusNative(int32_t bEnable) { REQUIRE_SESSION; bDynamicHA = bEnable; return STATUS_OK; }

int GetUserHeuristicsLockStatusNative(int32_t *bLock) { REQUIRE_SESSION; *bLock = bHeuristicsLock; return STATUS_OK; }
int SetUserHeuristicsLockStatusNative(int32_t bLock) { REQUIRE_SESSION; bHeuristicsLock = bLock; return STATUS_OK; }

int DeleteHistoryNative(uint32_t ulSessionId) { REQUIRE_SESSION; return STATUS_OK; }

int GetAbsoluteTimerNative(int32_t st, AbsoluteTime *at)
{
    REQUIRE_SESSION; REQUIRE(st == 0 || st == 1);
    *at = absolute[st];
    return STATUS_OK;
}

int SetAbsoluteTimerNative(int32_t st, AbsoluteTime at)
{
    REQUIRE_SESSION; REQUIRE((st == 0 || st == 1) && at.uHour <= 23 && at.uMinute <= 59);
    absolute[st] = at;
    return STATUS_OK;
}

int GetRelativeTimerNative(int32_t st, uint32_t *uDuration)
{
    REQUIRE_SESSION; REQUIRE(st == 0 || st == 1);
    *uDuration = uRelative[st];
    return STATUS_OK;
}

int SetRelativeTimerNative(int32_t st, uint32_t uDuration)
{
    REQUIRE_SESSION; REQUIRE(st == 0 || st == 1);
    uRelative[st] = uDuration;
    return STATUS_OK;
}

int RestoreFactoryDefaultNative(void)
{
    REQUIRE_SESSION;
    bFeature = bDynamicHA = bHeuristicsLock = iPowerPlan = 0;
    uStrength = 1;
    uRelative[0] = uRelative[1] = 0;
    absolute[0] = absolute[1] = (AbsoluteTime){ 0, 0 };
    return STATUS_OK;
}

int GetCurrentPowerPlanNative(int32_t *pPowerPlanFlag) { REQUIRE_SESSION; *pPowerPlanFlag = iPowerPlan; return STATUS_OK; }

int SetCurrentPowerPlanNative(int32_t powerPlanFlag)
{
    REQUIRE_SESSION; REQUIRE(powerPlanFlag >= 0 && powerPlanFlag <= 2);
    iPowerPlan = powerPlanFlag;
    return STATUS_OK;
}

int GetStrengthNative(uint32_t *puStrength) { REQUIRE_SESSION; *puStrength = uStrength; return STATUS_OK; }
int SetStrengthNative(uint32_t uNewStrength) { REQUIRE_SESSION; uStrength = uNewStrength; return STATUS_OK; }

int GetServiceFeedbackNative(uint32_t *puFeedback) { REQUIRE_SESSION; *puFeedback = uFeedback; return STATUS_OK; }
