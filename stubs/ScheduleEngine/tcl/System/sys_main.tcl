# Stand-in for the scheduling engine's Tcl functions (the engine is not rebuilt). MineSchedRunFunction
# runs the functions whose files the program reads next, from the Parameters.xml that preparing the
# parameters wrote into the trash folder and the scenario's model files:
#   Prepare_Model                writes Model/material_summary_<location>.csv (material class, property,
#                                value) in the results folder for each location: its CSV model's rows
#                                summed by class (volume, mass; qualities weighted by mass)
#   Check Parameters             writes the check report (lines "Error #n: ...") and prints each error
#   Calculate Block Precedences  writes Precedences/blocks.bin: one block a prepared location, no
#                                block precedences
# Any other function is not provided by the stand-in and fails.

namespace eval ::MineSchedEngine {}

source -encoding utf-8 [file join [file dirname [info script]] geometry.tcl]
source -encoding utf-8 [file join [file dirname [info script]] report_functions.tcl]

# A message of the engine: printed (so it comes back as a message) and added to the run's log file.
proc ::MineSchedEngine::Message { text } {
    puts $text
    if { [info exists ::__MINESCHED_LOG_FILENAME__] && $::__MINESCHED_LOG_FILENAME__ ne "" } {
        set log [open $::__MINESCHED_LOG_FILENAME__ a]
        fconfigure $log -encoding utf-8
        puts $log $text
        close $log
    }
}

proc ::MineSchedEngine::ReadFile { path } {
    set f [open $path r]
    fconfigure $f -encoding utf-8
    set text [read $f]
    close $f
    return [string trimleft $text \ufeff]
}

proc ::MineSchedEngine::WriteFile { path text } {
    file mkdir [file dirname $path]
    set f [open $path w]
    fconfigure $f -encoding utf-8
    puts -nonewline $f $text
    close $f
}

proc ::MineSchedEngine::Unescape { text } {
    return [string map { &lt; < &gt; > &quot; \" &apos; ' &amp; & } $text]
}

# The value of the first <tag ...>value</tag> in xml ("" when absent or empty).
proc ::MineSchedEngine::Value { xml tag } {
    if { [regexp "<$tag\[^>/\]*>(\[^<\]*)</$tag>" $xml -> value] } {
        return [Unescape $value]
    }
    return ""
}

# The text of the list <$list ...> of Parameters.xml ("" when empty).
proc ::MineSchedEngine::List { xml list } {
    if { [regexp "<$list type=\"list\">(.*?)</$list>" $xml -> items] } {
        return $items
    }
    return ""
}

# The <element type="$type"> items of the list <$list>, as text.
proc ::MineSchedEngine::Elements { xml list type } {
    return [lrange [split [string map [list "<element type=\"$type\"" \x01] [List $xml $list]] \x01] 1 end]
}

# The schedule of Parameters.xml in the trash folder: dict with "locations" (name -> geological
# source) and "models" (name -> dict of the CSV model definition's file and columns).
proc ::MineSchedEngine::ReadParameters { parameters } {
    set file [file join [dict get $parameters TrashFolder] Parameters.xml]
    if { ![file exists $file] } {
        error "No parameters file $file: prepare the parameters first"
    }
    set xml [ReadFile $file]
    set locations [dict create]
    foreach item [Elements $xml ProductionLocations ProductionLocation] {
        # The location's own Name comes last, after its spatial properties.
        set names [regexp -all -inline {<Name type="string">([^<]*)</Name>} $item]
        dict set locations [Unescape [lindex $names end]] [Value $item GeologicalSourceName]
    }
    set models [dict create]
    foreach item [Elements $xml CSVModelDefinitions CSVModelDefinition] {
        set qualities [dict create]
        foreach { -> quality column } [regexp -all -inline {<key type="string">([^<]*)</key>\s*<value type="string">([^<]*)</value>} $item] {
            dict set qualities [Unescape $quality] [Unescape $column]
        }
        dict set models [Value $item Name] [dict create file [Value $item FilePath] \
            material [Value $item MaterialClassColumnName] volume [Value $item VolumeColumnName] \
            mass [Value $item MassColumnName] qualities $qualities]
    }
    set other {}
    foreach list { BlockModelNames GridModelNames StringCentroidModelNames StringPolygonModelNames } {
        foreach { -> name } [regexp -all -inline {<element type="string"[^>]*>([^<]*)</element>} [List $xml $list]] {
            lappend other [Unescape $name]
        }
    }
    return [dict create locations $locations models $models othermodels $other]
}

proc ::MineSchedEngine::ModelFile { parameters model } {
    set path [string map { \\ / } [dict get $model file]]
    if { [dict exists $parameters WorkingDirectory] } {
        set path [file join [dict get $parameters WorkingDirectory] $path]
    }
    return $path
}

proc ::MineSchedEngine::SplitCsvLine { line } {
    set values {}
    foreach value [split $line ,] {
        lappend values [string trim [string trim $value] \"]
    }
    return $values
}

# The problems of a CSV model: a missing file or a named column that its header lacks.
proc ::MineSchedEngine::CheckModel { parameters name model } {
    set file [ModelFile $parameters $model]
    if { ![file exists $file] } {
        return [list "Model \"$name\": the file $file does not exist"]
    }
    set header [SplitCsvLine [lindex [split [ReadFile $file] \n] 0]]
    set problems {}
    foreach column [concat [list [dict get $model material] [dict get $model volume] [dict get $model mass]] [dict values [dict get $model qualities]]] {
        if { $column ne "" && [lsearch -exact -nocase $header $column] < 0 } {
            lappend problems "Model \"$name\": the file $file has no column \"$column\""
        }
    }
    return $problems
}

# Material class -> property -> value of the CSV model's rows: VOLUME and MASS summed, each quality
# weighted by mass.
proc ::MineSchedEngine::SummariseModel { parameters name model } {
    set problems [CheckModel $parameters $name $model]
    if { [llength $problems] > 0 } {
        error [lindex $problems 0]
    }
    set lines [split [ReadFile [ModelFile $parameters $model]] \n]
    set header [SplitCsvLine [lindex $lines 0]]
    foreach key { material volume mass } {
        set index($key) [lsearch -exact -nocase $header [dict get $model $key]]
    }
    set sums [dict create]
    foreach line [lrange $lines 1 end] {
        if { [string trim $line] eq "" } {
            continue
        }
        set row [SplitCsvLine $line]
        set class [lindex $row $index(material)]
        set mass [Number $row $index(mass)]
        Add sums $class,VOLUME [Number $row $index(volume)]
        Add sums $class,MASS $mass
        dict for { quality column } [dict get $model qualities] {
            Add sums $class,$quality [expr { $mass * [Number $row [lsearch -exact -nocase $header $column]] }]
        }
    }
    set text "MATERIAL CLASS,PROPERTY,VALUE\n"
    dict for { key value } $sums {
        lassign [split $key ,] class property
        if { $property ni { VOLUME MASS } } {
            set mass [dict get $sums $class,MASS]
            set value [expr { $mass == 0 ? 0.0 : $value / $mass }]
        }
        append text "$class,$property,$value\n"
    }
    return $text
}

proc ::MineSchedEngine::Number { row index } {
    return [expr { $index < 0 ? 0.0 : double([lindex $row $index]) }]
}

proc ::MineSchedEngine::Add { sumsName key value } {
    upvar $sumsName sums
    if { ![dict exists $sums $key] } {
        dict set sums $key 0.0
    }
    dict set sums $key [expr { [dict get $sums $key] + $value }]
}

proc ::MineSchedEngine::SafeFilename { name } {
    return [regsub -all {[<>:"/\\|?*\x01-\x1f]} $name _]
}

proc ::MineSchedEngine::PrepareModel { parameters } {
    set schedule [ReadParameters $parameters]
    set locations [dict get $schedule locations]
    set names [dict keys $locations]
    if { [dict exists $parameters PrepareLocations] && [dict get $parameters PrepareLocations] ne "" } {
        set names [split [dict get $parameters PrepareLocations] ";"]
    }
    foreach location $names {
        Message "Preparing the model of location \"$location\""
        if { ![dict exists $locations $location] } {
            error "Location \"$location\" is not a production location of the parameters"
        }
        set source [dict get $locations $location]
        if { ![dict exists $schedule models $source] } {
            error "Location \"$location\": the stand-in engine prepares CSV models only, not \"$source\""
        }
        WriteFile [file join [dict get $parameters ResultsFolder] Model "material_summary_[SafeFilename $location].csv"] \
            [SummariseModel $parameters $source [dict get $schedule models $source]]
    }
    return [llength $names]
}

# Define_Geology checks the models; Setup_Schedule also checks the locations' geological sources.
proc ::MineSchedEngine::CheckParameters { parameters } {
    set groups [split [dict get $parameters ParameterGroups] ";, "]
    set problems {}
    if { [catch { set schedule [ReadParameters $parameters] } message] } {
        lappend problems $message
    } else {
        dict for { name model } [dict get $schedule models] {
            set problems [concat $problems [CheckModel $parameters $name $model]]
        }
        if { "Setup_Schedule" in $groups } {
            dict for { location source } [dict get $schedule locations] {
                if { ![dict exists $schedule models $source] && $source ni [dict get $schedule othermodels] } {
                    lappend problems "Location \"$location\" has no geological model \"$source\""
                }
            }
        }
    }
    set report "<html><body>\n<h1>Parameter validation results: [join $groups {, }]</h1>\n"
    set n 0
    foreach problem $problems {
        set line "Error #[incr n]: $problem"
        Message $line
        append report "<p>[string map { & &amp; < &lt; > &gt; } $line]</p>\n"
    }
    append report "</body></html>\n"
    WriteFile [dict get $parameters CheckInputResultsFilename] $report
    return $n
}

proc ::MineSchedEngine::CalculateBlockPrecedences { parameters } {
    set schedule [ReadParameters $parameters]
    set text ""
    foreach location [dict keys [dict get $schedule locations]] {
        append text "$location,1\n"
    }
    WriteFile [file join [dict get $parameters ResultsFolder] Precedences blocks.bin] $text
    return ""
}

proc MineSchedRunFunction { name parameters } {
    switch -- $name {
        "Prepare_Model" { return [::MineSchedEngine::PrepareModel $parameters] }
        "Check Parameters" { return [::MineSchedEngine::CheckParameters $parameters] }
        "Calculate Block Precedences" { return [::MineSchedEngine::CalculateBlockPrecedences $parameters] }
        "Create Standard Production Report" { return [::MineSchedEngine::CreateStandardProductionReport $parameters] }
        "Export Production to ODBC Database" { return [::MineSchedEngine::ExportProductionToODBC $parameters] }
        "Export Production to Microsoft Access Database" { return [::MineSchedEngine::ExportProductionToAccess $parameters] }
        default { error "The stand-in scheduling engine does not provide the function \"$name\"" }
    }
}
